/*
 * Keeps this object's UI text from Awake so static calls can set the question text.
 */
using UnityEngine;
using TMPro;

public class QuestionManager : MonoBehaviour
{
	
	
	private static TextMeshProUGUI tmp;

	void Awake ()
	{
		tmp = gameObject.GetComponent<TextMeshProUGUI> ();
				
	}

	public static void setQuestionText (string question)
	{
		tmp.text = question;
	}

	

}
