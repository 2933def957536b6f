/*
 * Speaks quiz questions and number names through one AudioSource that is shared by static methods
 * and taken from this object in Awake. queQuestion loads up to four clips into static fields
 * according to the question type. The playQuestion coroutine then plays the clips in order,
 * waiting each clip's length before starting the next. stopQuestions silences the source and sets
 * a flag that keeps the remaining parts from starting. The flag stays set until resetStopCondition
 * is called.
 */
using UnityEngine;
using System.Collections;

public class QuestionAnswerAudio : MonoBehaviour
{
	/// <summary>
	/// Set only in Awake, so every static method here needs this component to have awoken first.
	/// </summary>
	private static AudioSource audioPlayer = null;


	private static AudioClip negative;
	private static AudioClip positive;
	private static AudioClip countingNumber;
	private static AudioClip contractionStringWord;
	private static AudioClip spellimgCount;
	private static AudioClip bingoWin;
	private int randomPositive;
	private int randomNegative;

	private static AudioClip questionPart1;
	private static AudioClip questionPart2;
	private static AudioClip questionPart3;
	private static AudioClip questionPart4;

	public static string questionType;
	private static bool stopQ = false;

	void Awake ()
	{
		audioPlayer = gameObject.GetComponent<AudioSource> ();
	}

	void Update ()
	{
	}
		
	public static void playCountNumber (string numberString)
	{

		// Plays immediately on the shared source, cutting off any question part that is still
		// playing.
		countingNumber = Resources.Load ("audio/numbers/" + numberString, typeof(AudioClip)) as AudioClip;
		
		audioPlayer.clip = countingNumber;
		audioPlayer.Play ();
	
	}

	public static void queQuestion (string questionType, string objectType, string objectType2)
	{
		// Addition and subtraction queue the same three clips, while missingNumbers and matching
		// queue one clip. An unmatched type changes nothing, so the previously queued clips stay
		// in place. Example for sizes: which, then the shape clip named by objectType, then is,
		// then the questions clip named by objectType2.
		switch (questionType) {

		case "addition":
			questionPart1 = Resources.Load ("audio/questions/how-many", typeof(AudioClip)) as AudioClip;
			questionPart2 = Resources.Load ("audio/fruits/" + objectType, typeof(AudioClip)) as AudioClip;
			questionPart3 = Resources.Load ("audio/questions/are-there", typeof(AudioClip)) as AudioClip;
			questionPart4 = null;

			break;
		case "subtraction":
			questionPart1 = Resources.Load ("audio/questions/how-many", typeof(AudioClip)) as AudioClip;
			questionPart2 = Resources.Load ("audio/fruits/" + objectType, typeof(AudioClip)) as AudioClip;
			questionPart3 = Resources.Load ("audio/questions/are-there", typeof(AudioClip)) as AudioClip;
			questionPart4 = null;
			break;
		case "counting":
			questionPart1 = Resources.Load ("audio/questions/find", typeof(AudioClip)) as AudioClip;
			questionPart2 = Resources.Load ("audio/numbers/" + objectType, typeof(AudioClip)) as AudioClip;
			questionPart3 = Resources.Load ("audio/questions/" + objectType2, typeof(AudioClip)) as AudioClip;
			questionPart4 = null;
			break;
		case "missingNumbers":
			questionPart1 = Resources.Load ("audio/questions/what-is-the-missing-number", typeof(AudioClip)) as AudioClip;
			questionPart2 = null;
			questionPart3 = null;
			questionPart4 = null;
			break;
		case "sizes":
			questionPart1 = Resources.Load ("audio/questions/which", typeof(AudioClip)) as AudioClip;
			questionPart2 = Resources.Load ("audio/shapes/" + objectType, typeof(AudioClip)) as AudioClip;
			questionPart3 = Resources.Load ("audio/questions/is", typeof(AudioClip)) as AudioClip;
			questionPart4 = Resources.Load ("audio/questions/" + objectType2, typeof(AudioClip)) as AudioClip;
			break;
		case "matching":
			questionPart1 = Resources.Load ("audio/questions/match-the-object-to-its-shadow", typeof(AudioClip)) as AudioClip;
			questionPart2 = null;
			questionPart3 = null;
			questionPart4 = null;
			break;

		default:


			break;
		}


	}

	public static void stopQuestions ()
	{
		audioPlayer.Stop ();
		stopQ = true;
	}

	public static void resetStopCondition ()
	{
		stopQ = false;
	}

	public static IEnumerator playQuestion ()
	{
		audioPlayer.clip = questionPart1;
		audioPlayer.Play ();
		// A Unity object tests false when null, so a part that failed to load ends the sequence
		// there. The nesting means each part plays only if every earlier part exists.
		if (questionPart2) {
			// The wait happens even after a stop; stopQ only skips each later Play.
			yield return new WaitForSeconds (questionPart1.length);
			if (!stopQ) {
				print (stopQ);
				audioPlayer.clip = questionPart2;
				audioPlayer.Play ();
			}
			if (questionPart3) {
				
				yield return new WaitForSeconds (questionPart2.length);
				if (!stopQ) {
					audioPlayer.clip = questionPart3;
					audioPlayer.Play ();
				}
				if (questionPart4) {
					yield return new WaitForSeconds (questionPart3.length);
					if (!stopQ) {
						audioPlayer.clip = questionPart4;
						audioPlayer.Play ();
					}
				}
			}
		}
	}
}
