using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using com.ootii.Messages;

/// <summary>
/// Subtraction question on the addition board: the second group of fruit is taken from the first
/// and the child picks the difference from four number buttons.
/// </summary>
public class Subtraction : MonoBehaviour
{
	public Sprite operandImage;

	GameDecider gameDecider;
	Addition board;

	int[] choicesNum;
	Vector3[] originalPos;

	int firstNumber;
	int secondNumber;
	static int positionOfAnswer;

	bool canTouch = true;

	// Found in Awake, because GameDecider's Start may set up the first question before this Start.
	void Awake ()
	{
		gameDecider = (GameDecider)gameObject.GetComponent (typeof(GameDecider));
		board = (Addition)gameObject.GetComponent (typeof(Addition));
	}

	public void SetupQuestion ()
	{
		canTouch = true;

		choicesNum = new int[4]{-1, -1, -1, -1};
		originalPos = new Vector3[4];

		board.operand.GetComponent<Image> ().sprite = operandImage;

		int chosenFruit = Random.Range (0, board.fruitsList.Count);

		board.instruction.text = "How many " + board.fruitsName [chosenFruit] + " are there?";
		QuestionAnswerAudio.queQuestion ("subtraction", board.fruitsName [chosenFruit], null);
		StartCoroutine (QuestionAnswerAudio.playQuestion ());

		// The first number fits the fruit slots and is larger than the second, so the difference
		// is at least 1.
		firstNumber = Random.Range (2, board.firstFruits.Count + 1);
		secondNumber = Random.Range (1, firstNumber);

		board.firstNumberObj.GetComponent<Image> ().sprite = board.numberList [firstNumber - 1];
		board.secondNumberObj.GetComponent<Image> ().sprite = board.numberList [secondNumber - 1];

		for (int i = 0; i < board.firstFruits.Count; i++)
		{
			board.firstFruits [i].SetActive (i < firstNumber);
			board.firstFruits [i].GetComponent<Image> ().sprite = board.fruitsList [chosenFruit];
		}

		for (int i = 0; i < board.secondFruits.Count; i++)
		{
			board.secondFruits [i].SetActive (i < secondNumber);
			board.secondFruits [i].GetComponent<Image> ().sprite = board.fruitsList [chosenFruit];
		}

		positionOfAnswer = Random.Range (0, choicesNum.Length);

		for (int i = 0; i < choicesNum.Length; i++)
		{
			int num = i;
			// Four different numbers from 1 to 9; only positionOfAnswer holds the difference.
			do
			{
				choicesNum [i] = i == positionOfAnswer ? firstNumber - secondNumber : Random.Range (0, 9) + 1;
			} while (System.Array.IndexOf (choicesNum, choicesNum [i]) < i || (i != positionOfAnswer && choicesNum [i] == firstNumber - secondNumber));

			board.choices [i].SetActive (true);
			originalPos [i] = board.choices [i].transform.localPosition;
			board.choices [i].GetComponent<Image> ().sprite = board.numberList [choicesNum [i] - 1];
			// The board's buttons also call Addition, so its listeners are cleared first.
			board.choices [i].GetComponent<Button> ().onClick.RemoveAllListeners ();
			board.choices [i].GetComponent<Button> ().onClick.AddListener (() => {
				verdict (num);
			}
			);
		}

		board.Answer.GetComponent<Image> ().sprite = board.numberList [choicesNum [positionOfAnswer] - 1];
		board.Answer.SetActive (false);
	}

	public void verdict (int num)
	{
		if (canTouch)
		{
			if (num == positionOfAnswer)
			{
				canTouch = false;
				AudioFx.playCorrectAudio ();
				MessageDispatcher.SendMessage (this, "CORRECTANSWER", 1, 0);
				for (int i = 0; i < board.choices.Count; i++)
				{
					if (i == num)
					{
						board.choices [i].transform.DOMove (board.Answer.transform.position, 1);
					}
					else
					{
						board.choices [i].transform.DOMoveY (-15, 0.75f);
					}
				}
				MessageDispatcher.SendMessage (this, "OnParticle", board.choices [num].transform.position, 0);
				StartCoroutine (delayedDestroyObjects ());
			}
			else
			{
				AudioFx.playWrongAudio ();
				MessageDispatcher.SendMessage (this, "WRONGANSWER", 1, 0);
				board.choices [num].transform.DOMoveY (-15, 0.75f);
			}
		}
	}

	IEnumerator delayedDestroyObjects ()
	{
		yield return new WaitForSeconds (1.0f);
		board.choices [positionOfAnswer].SetActive (false);
		board.Answer.SetActive (true);

		yield return new WaitForSeconds (2f);

		for (int i = 0; i < board.choices.Count; i++)
		{
			board.choices [i].transform.localPosition = originalPos [i];
			board.choices [i].SetActive (false);
		}

		MessageDispatcher.SendMessage (this, "QUESTIONOVER", 1.0f, 0);
		gameDecider.finishQuestion ();
		gameDecider.decideWhichGame ();
	}
}
