// Stand-in for the SocialConnector plug-in (headless): the phone's share sheet is not here, so Share prints
// the text, the url and the image path, and whether that image file exists.
using System;
using System.IO;

public class SocialConnector {
	public static void Share ( string text, string url, string textureUrl ) {
		Console.WriteLine("share: " + text);
		Console.WriteLine("share url: " + url);
		bool exists = !string.IsNullOrEmpty(textureUrl) && File.Exists(textureUrl);
		Console.WriteLine("share image: " + textureUrl + (exists ? " (exists)" : " (missing)"));
	}
}
