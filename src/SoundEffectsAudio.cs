/*
 * Plays a random praise or correction clip on this object's AudioSource when CORRECTANSWER or
 * WRONGANSWER messages arrive. Before that, it stops the spoken question and the source on the
 * object named SoundEffectsAudio.
 */
using UnityEngine;
using com.ootii.Messages;

public class SoundEffectsAudio : MonoBehaviour
{

	private static AudioSource audioPlayer;
	private static AudioClip negative;
	private static AudioClip positive;
	private int randomPositive;
	private int randomNegative;

	private GameObject commentsAudio;

	void Start ()
	{
		commentsAudio = GameObject.Find ("SoundEffectsAudio");
	}

	void Awake ()
	{
		audioPlayer = gameObject.GetComponent<AudioSource> ();
	}

	void OnEnable ()
	{
		MessageDispatcher.AddListener ("CORRECTANSWER", OnCorrectAnswer, true);
		MessageDispatcher.AddListener ("WRONGANSWER", OnWrongAnswer, true);
	}

	void OnDisable ()
	{
		MessageDispatcher.RemoveListener ("CORRECTANSWER", OnCorrectAnswer, true);
		MessageDispatcher.RemoveListener ("WRONGANSWER", OnWrongAnswer, true);
	}

	void OnWrongAnswer (IMessage rMessage)
	{
		// This also sets the stop flag, which stays set until
		// QuestionAnswerAudio.resetStopCondition runs.
		QuestionAnswerAudio.stopQuestions ();
		commentsAudio.GetComponent<AudioSource> ().Stop ();
		// With integer arguments Range excludes the maximum, so the clip index here is 1 to 7.
		int i = UnityEngine.Random.Range (1, 8);

		negative = Resources.Load ("audio/negative/negative-" + i.ToString (), typeof(AudioClip)) as AudioClip;
		
		audioPlayer.clip = negative;
		audioPlayer.Play ();

	}

	void OnCorrectAnswer (IMessage rMessage)
	{
		QuestionAnswerAudio.stopQuestions ();
		commentsAudio.GetComponent<AudioSource> ().Stop ();
		// The clip index is 1 to 11, so positive-1 through positive-11 can play.
		int i = UnityEngine.Random.Range (1, 12);

		positive = Resources.Load ("audio/positive/positive-" + i.ToString (), typeof(AudioClip)) as AudioClip;
		
		audioPlayer.clip = positive;
		audioPlayer.Play ();
	}
}
