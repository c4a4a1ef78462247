/*
 * Base for components that play the inspector-set audio ID through AudioController.
 */
using UnityEngine;

public abstract class SoundTrigger : MonoBehaviour
{
    [SerializeField]
    protected string audioID;

    protected void PlaySound()
    {
        AudioController.Play(audioID);
    }
}
