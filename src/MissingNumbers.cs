/*
 * Sets up and judges a missing-number question. SetupQuestion shows a run of consecutive number
 * sprites with one hidden, and fills four choice buttons, each wired to verdict with its own
 * index. A wrong tap plays the wrong sound, sends WRONGANSWER and drops that button. A right tap
 * reveals the hidden number and, three seconds later, resets the buttons, sends QUESTIONOVER and
 * hands back to the GameDecider found in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;

/// <summary>
/// Missing number question: a run of numbers is shown with one hidden, and the child picks the
/// hidden one from four number buttons.
/// </summary>
public class MissingNumbers : MonoBehaviour
{
	public List<Sprite> numberList = new List<Sprite> ();
	public List<GameObject> numberObjects = new List<GameObject> ();
	public List<GameObject> choices = new List<GameObject> ();
	public TextMeshProUGUI instruction;

	GameDecider gameDecider;

	int[] choicesNum;
	Vector3[] originalPos;

	int missingPosition;
	static int positionOfAnswer;

	bool canTouch = true;

	// Use this for initialization
	void Start ()
	{
		gameDecider = (GameDecider)gameObject.GetComponent (typeof(GameDecider));
	}

	public void SetupQuestion ()
	{
		canTouch = true;

		// Filled with -1, which no choice from 1 to 9 can equal, so the duplicate check below only
		// matches numbers already picked in this setup.
		choicesNum = new int[4]{-1, -1, -1, -1};
		originalPos = new Vector3[4];

		instruction.text = "What is the missing number?";
		QuestionAnswerAudio.queQuestion ("missingNumbers", null, null);
		StartCoroutine (QuestionAnswerAudio.playQuestion ());

		// The run starts low enough that its last number is 9 at most, the last of numberList.
		int firstNumber = Random.Range (1, numberList.Count - numberObjects.Count + 2);
		missingPosition = Random.Range (0, numberObjects.Count);
		int missingNumber = firstNumber + missingPosition;

		for (int i = 0; i < numberObjects.Count; i++)
		{
			// A number's sprite sits at its value minus one; with firstNumber 3 the slots show 3,
			// 4, 5 and so on, and missingNumber is 3 plus missingPosition.
			numberObjects [i].GetComponent<Image> ().sprite = numberList [firstNumber + i - 1];
			numberObjects [i].SetActive (i != missingPosition);
		}

		positionOfAnswer = Random.Range (0, choicesNum.Length);

		for (int i = 0; i < choicesNum.Length; i++)
		{
			// Copied on each pass because the lambda would otherwise capture the shared loop
			// variable, and every button would pass 4.
			int num = i;
			// Four different numbers from 1 to 9; only positionOfAnswer holds the missing one.
			do
			{
				choicesNum [i] = i == positionOfAnswer ? missingNumber : Random.Range (0, 9) + 1;
			} while (System.Array.IndexOf (choicesNum, choicesNum [i]) < i || (i != positionOfAnswer && choicesNum [i] == missingNumber));

			choices [i].SetActive (true);
			// Saved before any button is dropped, so delayedDestroyObjects can put wrongly tapped
			// buttons back.
			originalPos [i] = choices [i].transform.localPosition;
			choices [i].GetComponent<Image> ().sprite = numberList [choicesNum [i] - 1];
			choices [i].GetComponent<Button> ().onClick.RemoveAllListeners ();
			choices [i].GetComponent<Button> ().onClick.AddListener (() => {
				verdict (num);
			}
			);
		}
	}

	public void verdict (int num)
	{
		if (canTouch)
		{
			if (num == positionOfAnswer)
			{
				// Cleared only on a right answer, so taps during the three-second wait are ignored
				// while wrong taps leave play open.
				canTouch = false;
				AudioFx.playCorrectAudio ();
				MessageDispatcher.SendMessage (this, "CORRECTANSWER", 1, 0);
				// The right number fills the gap.
				choices [num].SetActive (false);
				numberObjects [missingPosition].SetActive (true);
				MessageDispatcher.SendMessage (this, "OnParticle", numberObjects [missingPosition].transform.position, 0);
				StartCoroutine (delayedDestroyObjects ());
			}
			else
			{
				AudioFx.playWrongAudio ();
				MessageDispatcher.SendMessage (this, "WRONGANSWER", 1, 0);
				choices [num].transform.DOMoveY (-15, 0.75f);
			}
		}
	}

	IEnumerator delayedDestroyObjects ()
	{
		yield return new WaitForSeconds (3f);

		for (int i = 0; i < choices.Count; i++)
		{
			choices [i].transform.localPosition = originalPos [i];
			choices [i].SetActive (false);
		}

		MessageDispatcher.SendMessage (this, "QUESTIONOVER", 1.0f, 0);
		gameDecider.finishQuestion ();
		gameDecider.decideWhichGame ();
	}
}
