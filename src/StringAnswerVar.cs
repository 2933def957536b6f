/*
 * Holds an answer string that stays "No Answer" until it is changed.
 */
using UnityEngine;

public class StringAnswerVar : MonoBehaviour
{
	public string answerString = "No Answer";

	void Start ()
	{
	}

	void Update ()
	{

	
	}
}
