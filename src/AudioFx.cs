using UnityEngine;

/// <summary>
/// Plays the correct or wrong effect of an answer on this object's AudioSource.
/// </summary>
public class AudioFx : MonoBehaviour
{
	private static AudioSource audioPlayer;

	void Awake ()
	{
		audioPlayer = gameObject.GetComponent<AudioSource> ();
	}

	public static void playCorrectAudio ()
	{
		audioPlayer.clip = Resources.Load ("audio/fx/correct", typeof(AudioClip)) as AudioClip;
		audioPlayer.Play ();
	}

	public static void playWrongAudio ()
	{
		audioPlayer.clip = Resources.Load ("audio/fx/wrong", typeof(AudioClip)) as AudioClip;
		audioPlayer.Play ();
	}
}
