/*
 * Counts question events from GameDecider and shows the count on this object's text as "n/5". Once
 * the count passes five, it loads the sticker scene after two seconds. resetQuestionNumber clears
 * the count but leaves the label as it is.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class ScoreManager : MonoBehaviour
{
	private static ScoreManager _instance;
	public static ScoreManager Instance {
		get {
			return _instance;
		}
	}

	private TextMeshPro tmp;
	private int questionNumber;

	void Awake ()
	{
		//set singleton instance
		if (_instance == null) {
			_instance = this;
		} else {
			Destroy (gameObject);
		}


		questionNumber = 0;
		tmp = gameObject.GetComponent<TextMeshPro> ();



	}

	// Counts each question that GameDecider starts.
	void OnEnable ()
	{
		GameDecider.OnQuestionFired += increaseQuestionNumber;
	}

	void OnDisable ()
	{
		GameDecider.OnQuestionFired -= increaseQuestionNumber;
	}

	public void increaseQuestionNumber ()
	{
		questionNumber++;
		// The count first passes five on the sixth event, and the label shows 6/5 while the scene
		// load is pending.
		if (questionNumber>5) {
			StartCoroutine (getSticker ());

		}
		tmp.text = questionNumber + "/5";

	}

	IEnumerator getSticker ()
	{
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("StickerScene");
	}

	public void resetQuestionNumber ()
	{
		questionNumber = 0;
	}
	

}
