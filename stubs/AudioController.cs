// Stand-in for the audio library's AudioController: there is no sound device here, so each call is
// printed and the music playing and each category's volume are kept.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public static string currentMusic;		// the music playing, null for none

	private static Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();

	void Awake()
	{
		// The essential "Audio" keeps itself across scenes.
		DontDestroyOnLoad(gameObject);
	}

	public static void Play(string audioID)
	{
		Debug.Log("Audio: Play " + audioID);
	}

	public static void Stop(string audioID, float fadeOut)
	{
		Debug.Log("Audio: Stop " + audioID + " " + fadeOut);
	}

	// Replaces the music playing.
	public static void PlayMusic(string audioID)
	{
		currentMusic = audioID;
		Debug.Log("Audio: PlayMusic " + audioID);
	}

	public static void StopMusic()
	{
		currentMusic = null;
		Debug.Log("Audio: StopMusic");
	}

	public static void StopAll()
	{
		currentMusic = null;
		Debug.Log("Audio: StopAll");
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		categoryVolumes[name] = volume;
		Debug.Log("Audio: SetCategoryVolume " + name + " " + volume);
	}

	// 1 for a category never set.
	public static float GetCategoryVolume(string name)
	{
		float volume;
		if (categoryVolumes.TryGetValue(name, out volume))
		{
			return volume;
		}
		return 1f;
	}
}
