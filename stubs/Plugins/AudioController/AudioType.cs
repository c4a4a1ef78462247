// Stand-in for the audio category the game passes to AudioController.Play(AudioType, id) (global enum; Unity's own
// UnityEngine.AudioType has no UI member). Only UI is used.
public enum AudioType {
	UI,
}
