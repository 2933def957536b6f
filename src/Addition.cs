/*
 * Builds and judges a picture-addition question: two random addends with a sum of at most 9 are
 * shown as digit sprites and as rows of one randomly chosen fruit. Four number buttons show the
 * sum and three other distinct values. GameDecider calls SetupQuestion, and each button tap calls
 * verdict with that button's slot. A correct tap moves the buttons with tweens, then
 * delayedDestroyObjects puts them back and asks GameDecider for the next question.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;

public class Addition : MonoBehaviour
{
	/// <summary>
	/// Digit sprites where index n-1 holds the sprite for n; every shown value is 1 to 9, so nine
	/// entries are needed.
	/// </summary>
	public List<Sprite> numberList = new List<Sprite> ();
	/// <summary>
	/// fruitsList and fruitsName are paired by index, because chosenFruit picks from both.
	/// </summary>
	public List<Sprite> fruitsList = new List<Sprite> ();
	public List<string> fruitsName = new List<string> ();
    public List<GameObject> firstFruits = new List<GameObject> ();
    public List<GameObject> secondFruits = new List<GameObject> ();
	public List<GameObject> choices = new List<GameObject> ();

	public GameObject firstNumberObj;
	public GameObject secondNumberObj;
	public GameObject operand;
	public Sprite operandImage;
	public GameObject Answer;
	public TextMeshProUGUI instruction;

	GameDecider gameDecider;

	int[] choicesNum;
	internal Vector3[] originalPos;

	int chosenFruit;
	int firstNumber;
	int secondNumber;
	/// <summary>
	/// Static, so one value is shared by every Addition instance; it holds the slot 0 to 3 that
	/// carries the sum.
	/// </summary>
	internal static int positionOfAnswer;

	internal bool canTouch = true;

	// Use this for initialization
	void Start ()
	{
		// Expects a GameDecider on the same GameObject, which is called when each question ends.
		gameDecider = (GameDecider)gameObject.GetComponent (typeof(GameDecider));
	}

	public void SetupQuestion ()
	{


        canTouch = true;

        choicesNum = new int[4]{-1, -1, -1, -1};
		originalPos = new Vector3[4];

		operand.GetComponent<Image> ().sprite = operandImage;

		chosenFruit = Random.Range (0, fruitsList.Count);

        instruction.text = "How many " + fruitsName [chosenFruit] + " are there?";
        QuestionAnswerAudio.queQuestion("addition", fruitsName[chosenFruit], null);
        StartCoroutine(QuestionAnswerAudio.playQuestion());

        choices [0].SetActive (true);
		choices [1].SetActive (true);
		choices [2].SetActive (true);
		choices [3].SetActive (true);

		// Each addend is 1 to 9, since the int form of Random.Range excludes its max. The pair is
		// redrawn until the sum is at most 9, so the sum is 2 to 9 and always has a sprite.
		do
        {
			firstNumber = Random.Range (0, 9) + 1;
			secondNumber = Random.Range (0, 9) + 1;
		} while(firstNumber + secondNumber > 9);

		firstNumberObj.GetComponent<Image> ().sprite = numberList [firstNumber - 1];
		secondNumberObj.GetComponent<Image> ().sprite = numberList [secondNumber - 1];

		// Shows the first firstNumber slots with the chosen fruit and hides the rest; for example,
		// firstNumber 3 shows slots 0 to 2.
		for (int i = 0; i < firstFruits.Count; i++)
        {
			if (i < firstNumber)
            {
				firstFruits [i].SetActive (true);
				firstFruits [i].GetComponent<Image> ().sprite = fruitsList [chosenFruit];
			} 
            else 
            {
				firstFruits [i].SetActive (false);
			}
		}

		for (int i = 0; i < secondFruits.Count; i++)
        {
			if (i < secondNumber) {
				secondFruits [i].SetActive (true);
				secondFruits [i].GetComponent<Image> ().sprite = fruitsList [chosenFruit];
			} 
            else 
            {
				secondFruits [i].SetActive (false);
			}
		}

		positionOfAnswer = Random.Range (0, choicesNum.Length);

		// Draws four values 1 to 9 until all differ and none equals the sum, and then the sum
		// overwrites the answer slot, so exactly one button is correct. Example: 3+4 gives 7, and
		// a draw of {2,5,1,8} with positionOfAnswer 2 becomes {2,5,7,8}.
		do
        {
			for (int i = 0; i < choicesNum.Length; i++)
            {
				choicesNum [i] = Random.Range (0, 9) + 1;
			}
		} while(choicesNum [0] == choicesNum [1] || choicesNum [0] == choicesNum [2] || choicesNum [0] == choicesNum [3] || choicesNum [1] == choicesNum [2] || choicesNum [1] == choicesNum [3] || choicesNum [2] == choicesNum [3] ||
            choicesNum[0] == firstNumber+secondNumber || choicesNum[1] == firstNumber+secondNumber || choicesNum[2] == firstNumber+secondNumber || choicesNum[3] == firstNumber+secondNumber);

		choicesNum [positionOfAnswer] = firstNumber + secondNumber;

		for (int i = 0; i < choicesNum.Length; i++)
        {
			choices [i].SetActive (true);
			// Recorded before any tween moves the button, so delayedDestroyObjects can put it
			// back.
			originalPos [i] = choices [i].transform.localPosition;

			choices [i].GetComponent<Image> ().sprite = numberList [choicesNum [i] - 1];
			// Clearing first stops listeners from piling up when SetupQuestion runs again.
			choices [i].GetComponent<Button> ().onClick.RemoveAllListeners ();
		}

		// Each lambda passes a fixed slot number, so verdict knows which button was tapped.
		choices [0].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (0);
		}
		);
		choices [1].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (1);
		}
		);
		choices [2].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (2);
		}
		);
		choices [3].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (3);
		}
		);

		// Answer carries the sum but stays hidden until a correct tap.
		Answer.GetComponent<Image> ().sprite = numberList [choicesNum [positionOfAnswer]-1];
		Answer.SetActive (false);
	}

	public void verdict (int num)
	{
		// A wrong tap leaves canTouch true so the player can try again; only the correct tap
		// closes input.
		if (canTouch)
        {
			if (num == positionOfAnswer)
            {
				canTouch = false;
				AudioFx.playCorrectAudio ();
				// CharacterController listens for CORRECTANSWER and plays its Yes animation.
				MessageDispatcher.SendMessage (this, "CORRECTANSWER", 1, 0);
				for (int i = 0; i < choices.Count; i++)
                {
					if (i == num)
                    {
						// The right button flies to Answer in 1 second while the others drop to
						// world y -15 in 0.75 seconds.
						choices [i].transform.DOMove (Answer.transform.position, 1);
					} 
                    else 
                    {
						choices [i].transform.DOMoveY (-15, 0.75f);
					}
				}
				MessageDispatcher.SendMessage (this, "OnParticle", choices [num].transform.position, 0);
				StartCoroutine (delayedDestroyObjects ());
			} 
            else 
            {
				AudioFx.playWrongAudio ();
				MessageDispatcher.SendMessage (this, "WRONGANSWER", 1, 0);
				// Only the tapped wrong button drops; the others stay for another try.
				choices [num].transform.DOMoveY (-15, 0.75f);
			}
		}
	}

	IEnumerator delayedDestroyObjects ()
	{
		// This wait matches the 1-second tween to Answer; after it, the moved button is swapped
		// for Answer.
		yield return new WaitForSeconds (1.0f);
		choices [positionOfAnswer].SetActive (false);
		Answer.SetActive (true);

		yield return new WaitForSeconds (2f);

		// After the 2-second pause, every button returns to its recorded spot and is hidden.
		for (int i = 0; i < choices.Count; i++)
        {
			choices [i].transform.localPosition = originalPos [i];
            choices [i].SetActive(false);
        }

        MessageDispatcher.SendMessage(this, "QUESTIONOVER", 1.0f, 0);
        // OnQuestionFinished is raised before decideWhichGame sets up the next question.
        gameDecider.finishQuestion();
		gameDecider.decideWhichGame ();
	}
}
