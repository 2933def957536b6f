using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Subtraction question on the addition board: the second group of fruit is taken from the first
/// and the child picks the difference from four number buttons.
/// </summary>
public class Subtraction : MonoBehaviour
{
	public Sprite operandImage;

	Addition board;

	int[] choicesNum;

	int firstNumber;
	int secondNumber;

	// Found in Awake, because GameDecider's Start may set up the first question before this Start.
	void Awake ()
	{
		board = (Addition)gameObject.GetComponent (typeof(Addition));
	}

	// The answer is judged and shown by the board's own verdict, so its state is set here.
	public void SetupQuestion ()
	{
		board.canTouch = true;

		choicesNum = new int[4]{-1, -1, -1, -1};
		board.originalPos = new Vector3[4];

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

		int positionOfAnswer = Random.Range (0, choicesNum.Length);
		Addition.positionOfAnswer = positionOfAnswer;

		for (int i = 0; i < choicesNum.Length; i++)
		{
			int num = i;
			// Four different numbers from 1 to 9; only positionOfAnswer holds the difference.
			do
			{
				choicesNum [i] = i == positionOfAnswer ? firstNumber - secondNumber : Random.Range (0, 9) + 1;
			} while (System.Array.IndexOf (choicesNum, choicesNum [i]) < i || (i != positionOfAnswer && choicesNum [i] == firstNumber - secondNumber));

			board.choices [i].SetActive (true);
			board.originalPos [i] = board.choices [i].transform.localPosition;
			board.choices [i].GetComponent<Image> ().sprite = board.numberList [choicesNum [i] - 1];
			// Listeners are cleared first so repeated setups do not stack up calls to verdict.
			board.choices [i].GetComponent<Button> ().onClick.RemoveAllListeners ();
			board.choices [i].GetComponent<Button> ().onClick.AddListener (() => {
				board.verdict (num);
			}
			);
		}

		board.Answer.GetComponent<Image> ().sprite = board.numberList [choicesNum [positionOfAnswer] - 1];
		board.Answer.SetActive (false);
	}
}
