using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// Plays the pop of a button, when called or on the "PopButton" message.
/// </summary>
public class AudioManager : MonoBehaviour
{
	private static AudioSource audioPlayer;

	void Awake ()
	{
		audioPlayer = gameObject.GetComponent<AudioSource> ();
	}

	void OnEnable ()
	{
		MessageDispatcher.AddListener ("PopButton", OnPopButton, true);
	}

	void OnDisable ()
	{
		MessageDispatcher.RemoveListener ("PopButton", OnPopButton, true);
	}

	void OnPopButton (IMessage rMessage)
	{
		playPopButton ();
	}

	public static void playPopButton ()
	{
		audioPlayer.clip = Resources.Load ("audio/fx/pop", typeof(AudioClip)) as AudioClip;
		audioPlayer.Play ();
	}
}
