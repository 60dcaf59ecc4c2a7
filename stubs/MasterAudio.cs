// Stands in for the game's sound asset: sound is a device, so nothing is played; it says what would be.
using System;

public static class MasterAudio
{
	static bool musicEnabled = true;

	public static void PlaySound(string sType)
	{
		Console.WriteLine("sound: " + sType);
	}

	public static bool MusicEnabled {
		get { return musicEnabled; }
		set {
			musicEnabled = value;
			Console.WriteLine("music: " + (value ? "on" : "off"));
		}
	}
}
