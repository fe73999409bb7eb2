// Stand-in for ClockStone Audio Toolkit's AudioController (no sound): remembers what plays, for how long in game time, and the current music.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
	/// <summary>Clip length in seconds per audio ID, set by the host; an ID not listed has length 0.</summary>
	public static readonly Dictionary<string, float> ClipLengths = new Dictionary<string, float>();
	/// <summary>Every ID played (sounds and music), in order.</summary>
	public static readonly List<string> Played = new List<string>();
	/// <summary>The music playing now, or null.</summary>
	public static string CurrentMusic { get; private set; }

	// Game time at which each sound's clip ends.
	static readonly Dictionary<string, float> endTimes = new Dictionary<string, float>();

	/// <summary>Plays a sound once; the returned object holds the clip length.</summary>
	public static AudioObject Play(string audioID)
	{
		AudioObject audio = Record(audioID);
		endTimes[audioID] = Time.time + audio.clipLength;
		return audio;
	}

	/// <summary>Plays music (it loops until StopMusic or other music).</summary>
	public static AudioObject PlayMusic(string audioID)
	{
		CurrentMusic = audioID;
		return Record(audioID);
	}

	/// <summary>Stops the music; false when none was playing.</summary>
	public static bool StopMusic(float fadeOut)
	{
		bool playing = CurrentMusic != null;
		CurrentMusic = null;
		return playing;
	}

	/// <summary>True while the ID is the music, or a played sound whose clip length has not elapsed.</summary>
	public static bool IsPlaying(string audioID)
	{
		if (audioID == CurrentMusic) return true;
		float end;
		return endTimes.TryGetValue(audioID, out end) && Time.time < end;
	}

	/// <summary>Forgets what played (not ClipLengths): for the host between runs.</summary>
	public static void Clear()
	{
		Played.Clear();
		endTimes.Clear();
		CurrentMusic = null;
	}

	static AudioObject Record(string audioID)
	{
		Played.Add(audioID);
		float length;
		ClipLengths.TryGetValue(audioID, out length);
		return new AudioObject(audioID, length);
	}
}
