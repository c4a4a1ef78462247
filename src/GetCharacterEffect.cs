/*
 * Holds the gacha flash tween and the light-ball particles. Awake publishes the latest instance as
 * Current, and static callers reach it through that property. Current stays null until an instance
 * wakes.
 */
using UnityEngine;

/// <summary>
/// ガチャの演出。玉が転がり出るときの光と、出てきたキャラクターの周りの光の玉
/// </summary>
public class GetCharacterEffect : MonoBehaviour
{
    /// <summary>
    /// 白い全画面の Image。逆再生で一瞬白くなって消える
    /// </summary>
    [SerializeField]
    private TweenImageAlpha flush;

    [SerializeField]
    private ParticleSystem lightBall;

    public static GetCharacterEffect Current { get; private set; }

    void Awake()
    {
        Current = this;
    }

    public void PlayFlush()
    {
        flush.PlayReverse();
    }

    public void PlayLightBall()
    {
        lightBall.Play();
    }

    public void StopParticleEffect()
    {
        lightBall.Stop();
    }
}
