// Stand-in for the Audio Toolkit plug-in's AudioController (headless): no sound here; it prints each sound
// played and keeps the id of the music playing.
using System;

public static class AudioController {
	static string music;

	public static void Play ( string audioID ) {
		Console.WriteLine("sound: " + audioID);
	}

	public static void Play ( AudioType type, string audioID ) {
		Play(audioID);
	}

	public static void PlayMusic ( string audioID ) {
		music = audioID;
		Console.WriteLine("music: " + audioID);
	}

	public static bool IsPlaying ( string audioID ) {
		return music != null && music == audioID;
	}

	public static void StopMusic ( float fadeOut ) {
		music = null;
		Console.WriteLine("music: stop");
	}
}
