using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// Plays the mascot's yes or no animation when an answer is judged.
/// </summary>
public class CharacterController : MonoBehaviour
{
	public GameObject character;
	int setCharacter;
    Animator anim;

    // Use this for initialization
	void Start ()
	{
        character.SetActive(true);

		anim = character.GetComponent<Animator> ();
		anim.Play ("Idle");
	}

	// Listeners added here are removed in OnDisable, so a re-enabled object gets them back.
	void OnEnable ()
	{
		MessageDispatcher.AddListener ("CORRECTANSWER", OnCorrectAnswer, true);
		MessageDispatcher.AddListener ("WRONGANSWER", OnWrongAnswer, true);
	}

	void OnDisable ()
	{
		MessageDispatcher.RemoveListener ("CORRECTANSWER", OnCorrectAnswer, true);
		MessageDispatcher.RemoveListener ("WRONGANSWER", OnWrongAnswer, true);
	}

	void OnCorrectAnswer (IMessage rMessage)
	{
		anim.Play ("Yes");
	}

	void OnWrongAnswer (IMessage rMessage)
	{
		anim.Play ("No");
	}
}
