/*
 * Runs a counting question by showing a random number of pig buttons. Each tap hides the tapped
 * pig and shows, in its place, a number sprite for the count of taps so far. When the taps reach
 * the target, delayedDestroyObjects waits, signals a correct answer, clears the button listeners
 * and hands control back to GameDecider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.ootii.Messages;

public class Counting : MonoBehaviour
{
	public List<Sprite> numberList = new List<Sprite> ();
	public List<GameObject> bush = new List<GameObject>();
	public List<GameObject> cats = new List<GameObject> ();
	public List<GameObject> numberObjects = new List<GameObject>();
	public TextMeshProUGUI instruction;
    public GameObject gameboard;

	GameDecider gameDecider;
	Vector3[] originalPos;
	static int positionOfAnswer;

	bool canTouch = true;
    bool justOnce;

    int count;
	int numCats;

    // Use this for initialization
	void Start ()
	{
		gameDecider = (GameDecider)gameObject.GetComponent (typeof(GameDecider));
	}
	
	public void SetupQuestion ()
	{


        canTouch = true;

		originalPos = new Vector3[cats.Count];

        justOnce = false;
        count = 0;

		gameboard.SetActive (false);

        // Random.Range excludes its max, so with seven pigs the target is 1 to 6.
        numCats = Random.Range(1, cats.Count); //get a random number to be the number of cats we are to find.
		string cattype = string.Empty;

		if (numCats == 1) {
			cattype = "pig";
		} else {
			cattype = "pigs";
		}

		instruction.text = "Find " + numCats + " " + cattype;
		QuestionAnswerAudio.queQuestion ("counting", numCats.ToString (), cattype);
		StartCoroutine (QuestionAnswerAudio.playQuestion ());

		// This loop runs over numberObjects but also indexes cats and originalPos, so
		// numberObjects must not outnumber cats.
		for (int i = 0; i < numberObjects.Count; i++)
        {
			numberObjects [i].SetActive (false);
			originalPos [i] = cats [i].transform.localPosition;
        }

        for (int i = 0; i < cats.Count; i++) //go through all the cat gameobjects in the list cats
        {
            if (i < numCats)  //if there is a cat at this position, then enable its gameObject to show it.
            {
                cats[i].SetActive(true);
            }
            else     //if theres no cat... disable it.
            {
                cats[i].SetActive(false);
            }
        }

		// Listeners are added for exactly seven slots, so cats needs at least seven entries. They
		// are removed only at the end of a round, so each round starts with one listener per pig.
		cats [0].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (0);
		}
		); 

		cats [1].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (1);
		}
		); 

		cats [2].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (2);
		}
		); 

		cats [3].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (3);
		}
		); 

		cats [4].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (4);
		}
		); 

		cats [5].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (5);
		}
		); 

		cats [6].GetComponent<Button> ().onClick.AddListener (() => {
			verdict (6);
		}
		); 
	}

	public void verdict (int num)
	{
        // count follows tap order, so the third pig tapped shows numberList[2] whatever its slot.
        // The tapped pig is deactivated, so it can't be tapped twice.
        count++;

        print("count " + count);
        QuestionAnswerAudio.playCountNumber(count.ToString());

        cats[num].SetActive(false);
		numberObjects[num].SetActive(true);
		numberObjects[num].GetComponent<Image> ().sprite = numberList [count-1];
        MessageDispatcher.SendMessage(this, "OnParticle", numberObjects[num].transform.position, 0);

        if (count == numCats) {
            StartCoroutine (delayedDestroyObjects ());
        }

    }

    public IEnumerator delayedDestroyObjects()
    { 
        // justOnce keeps the end sequence from running twice in a round; SetupQuestion resets it.
        if (!justOnce)
        {
            justOnce = true;
            yield return new WaitForSeconds(1.0f);
            MessageDispatcher.SendMessage(this, "CORRECTANSWER", 1, 0);
            yield return new WaitForSeconds(2f);

            for (int i = 0; i < cats.Count; i++)
            {
                cats[i].GetComponent<Button>().onClick.RemoveAllListeners();
            }

            MessageDispatcher.SendMessage(this, "QUESTIONOVER", 1.0f, 0);
            gameDecider.finishQuestion();
            gameDecider.decideWhichGame();
        }
    }
}
