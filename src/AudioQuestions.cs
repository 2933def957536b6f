/*
 * Assembles a spoken question from up to three clips loaded from Resources and plays them back to
 * back. queQuestion picks the clips by question type, with objectType naming the clip for the
 * shape, letter, color or number being asked about. playQuestion then plays them in order on one
 * shared AudioSource. Every member used here is static, so an AudioQuestions component must have
 * run Start, which sets audioPlayer, before playQuestion is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioQuestions : MonoBehaviour
{
	static AudioClip questionPart1;
	static AudioClip questionPart2;
	static AudioClip questionPart3;
    static AudioClip questionPart4;

	public static string questionType;
	static AudioSource audioPlayer;
    static Dictionary<string, int> ek;


	// Use this for initialization
	void Start ()
	{
		audioPlayer = (AudioSource)gameObject.GetComponent (typeof(AudioSource));
	}

	/// <summary>
	/// Types with fewer parts set the unused parts to null, which ends playback early. An unknown
	/// type falls to default and leaves the clips from the previous call in place.
	/// </summary>
	public static void queQuestion (string questionType, string objectType)
    {
		switch (questionType) {
		case "biggerSmaller":
            questionPart1 = Resources.Load("audio/questions/which", typeof(AudioClip)) as AudioClip;
            questionPart2 = Resources.Load("audio/questions/is", typeof(AudioClip)) as AudioClip;
            questionPart3 = Resources.Load("audio/questions/bigger", typeof(AudioClip)) as AudioClip;
			break;
		case "smallerBigger":
            questionPart1 = Resources.Load("audio/questions/which", typeof(AudioClip)) as AudioClip;
            questionPart2 = Resources.Load("audio/questions/is", typeof(AudioClip)) as AudioClip;
            questionPart3 = Resources.Load("audio/questions/smaller", typeof(AudioClip)) as AudioClip;
			break;
		case "shapes":
            questionPart1 = Resources.Load("audio/questions/which-shape-is-a", typeof(AudioClip)) as AudioClip;
            // For example, objectType "circle" loads audio/shapes/circle; Resources.Load returns
            // null when no such clip exists.
            questionPart2 = Resources.Load("audio/shapes/" + objectType , typeof(AudioClip)) as AudioClip;
            questionPart3 = null;         
            break;
        case "different":
            questionPart1 = Resources.Load("audio/questions/which-one-is-different", typeof(AudioClip)) as AudioClip;
            questionPart2 = null;         
            questionPart3 = null;         
			break;
		case "letters":
            questionPart1 = Resources.Load("audio/questions/which-letter-is", typeof(AudioClip)) as AudioClip;
            questionPart2 = Resources.Load("audio/alphabet/" + objectType, typeof(AudioClip)) as AudioClip;
            questionPart3 = null;
			break;
		case "colors":
            questionPart1 = Resources.Load("audio/questions/which-color-is", typeof(AudioClip)) as AudioClip;
            questionPart2 = Resources.Load("audio/colors/" + objectType, typeof(AudioClip)) as AudioClip;
            questionPart3 = null;
			break;
        case "numbers":
            questionPart1 = Resources.Load("audio/questions/which-number-is", typeof(AudioClip)) as AudioClip;
            questionPart2 = Resources.Load("audio/numbers/" + objectType, typeof(AudioClip)) as AudioClip;
            questionPart3 = null;
            break;
        default:
                break;
        }
    }

    /// <summary>
    /// Starts part one at once and waits each clip's length before starting the next, so the parts
    /// don't overlap. A null part two stops playback after part one, and part three plays only when
    /// part two exists.
    /// </summary>
    public static IEnumerator playQuestion()
    {
        audioPlayer.clip = questionPart1;
        audioPlayer.Play();

        if (questionPart2)
        {
            yield return new WaitForSeconds(questionPart1.length);
            audioPlayer.clip = questionPart2;
            audioPlayer.Play();

            if (questionPart3)
            {
                yield return new WaitForSeconds(questionPart2.length);
                audioPlayer.clip = questionPart3;
                audioPlayer.Play();
            }
        }
    }
}
