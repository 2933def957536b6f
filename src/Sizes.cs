/*
 * Sets up and judges one sizes question. SetupQuestion picks a shape, which of the two choices is
 * big, and whether to ask for the bigger or the smaller one, then rewires both buttons to verdict.
 * A right answer locks taps, plays the correct sound and sends CORRECTANSWER and OnParticle. Three
 * seconds later the choices are restored and hidden, QUESTIONOVER is sent and GameDecider moves
 * on. A wrong answer sends WRONGANSWER and moves that shape to y = -15.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;

/// <summary>
/// Sizes question: one shape is shown big and small, and the child picks the bigger or the smaller
/// one, as asked.
/// </summary>
public class Sizes : MonoBehaviour
{
	public List<Sprite> shapesList = new List<Sprite> ();
	public List<string> shapesName = new List<string> ();
	public List<GameObject> choices = new List<GameObject> ();
	public TextMeshProUGUI instruction;

	GameDecider gameDecider;

	Vector3[] originalPos;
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

		originalPos = new Vector3[choices.Count];

		int chosenShape = Random.Range (0, shapesList.Count);
		int positionOfBig = Random.Range (0, 2);
		string size = Random.Range (0, 2) == 0 ? "bigger" : "smaller";
		// For example, positionOfBig 0 and "smaller" make the answer 1 - 0 = 1, the small shape.
		positionOfAnswer = size == "bigger" ? positionOfBig : 1 - positionOfBig;

		instruction.text = "Which " + shapesName [chosenShape] + " is " + size + "?";
		QuestionAnswerAudio.queQuestion ("sizes", shapesName [chosenShape], size);
		StartCoroutine (QuestionAnswerAudio.playQuestion ());

		for (int i = 0; i < choices.Count; i++)
		{
			// num copies i so each listener keeps its own index.
			int num = i;
			choices [i].SetActive (true);
			originalPos [i] = choices [i].transform.localPosition;
			choices [i].GetComponent<Image> ().sprite = shapesList [chosenShape];
			// The big shape is twice the size of the small one.
			choices [i].transform.localScale = i == positionOfBig ? new Vector3 (1.5f, 1.5f, 1) : new Vector3 (0.75f, 0.75f, 1);
			// Cleared first so repeated setups don't stack listeners.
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
				// Locked so taps during the three-second wait can't score again.
				canTouch = false;
				AudioFx.playCorrectAudio ();
				MessageDispatcher.SendMessage (this, "CORRECTANSWER", 1, 0);
				MessageDispatcher.SendMessage (this, "OnParticle", choices [num].transform.position, 0);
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
