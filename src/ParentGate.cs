using UnityEngine;
using TMPro;
using System.Collections.Generic;
using com.ootii.Messages;

/// <summary>
/// Stands between a link and the child: on "PARENTGATE" it asks a product that a grown-up knows,
/// and only the right one of three answers sends "PARENTGATERETURN" with the link's key.
/// </summary>
public class ParentGate : MonoBehaviour
{
	public GameObject gatePanel;
	public TextMeshProUGUI questionText;
	public List<TextMeshProUGUI> answers = new List<TextMeshProUGUI> ();

	string gateKey;
	static int positionOfAnswer;

	void OnEnable ()
	{
		MessageDispatcher.AddListener ("PARENTGATE", OnParentGate, true);
	}

	void OnDisable ()
	{
		MessageDispatcher.RemoveListener ("PARENTGATE", OnParentGate, true);
	}

	// Use this for initialization
	void Start ()
	{
		gatePanel.SetActive (false);
	}

	void OnParentGate (IMessage rMessage)
	{
		gateKey = (string)rMessage.Data;

		int firstNumber = Random.Range (6, 10);
		int secondNumber = Random.Range (6, 10);
		positionOfAnswer = Random.Range (0, answers.Count);

		questionText.text = "What is " + firstNumber + " x " + secondNumber + "?";
		// The wrong answers are the products next to the right one in the same times table.
		for (int i = 0; i < answers.Count; i++)
		{
			answers [i].text = (firstNumber * (secondNumber + i - positionOfAnswer)).ToString ();
		}

		gatePanel.SetActive (true);
	}

	/// <summary>
	/// Used by the answer buttons; any answer closes the gate.
	/// </summary>
	public void verdict (int num)
	{
		gatePanel.SetActive (false);

		if (num == positionOfAnswer)
		{
			MessageDispatcher.SendMessage (this, "PARENTGATERETURN", gateKey, 0);
		}
	}
}
