/*
 * Plays the inherited audio ID whenever OnPush is called, for example from a button.
 */
using UnityEngine;

public class SETrigger : SoundTrigger
{
    public void OnPush()
    {
        PlaySound();
    }
}
