/*
 * Stops the music with the inspector-set fadeTime when OnTrigger runs, either from its own button
 * or from other code.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 音楽を止めるトリガー
/// </summary>
public class StopMusicTrigger : MonoBehaviour
{
    [SerializeField]
    private bool 自動登録するか;

    [SerializeField]
    private float fadeTime;

    [SerializeField]
    private Button button;

    private void Reset()
    {
        button = GetComponent<Button>();
    }

    private void Awake()
    {
        // Reset fills the button from this object only when none was assigned.
        if (button != null)
        {
            return;
        }

        Reset();
    }

    private void Start()
    {
        if (!自動登録するか)
        {
            return;
        }

        button.onClick.AddListener(OnTrigger);
    }

    public void OnTrigger()
    {
        AudioController.StopMusic(fadeTime);
    }
}
