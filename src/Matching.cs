/*
 * Runs a shape-matching question: missingObject shows one shape, and four draggable choices hold
 * that shape in a random slot plus three other distinct shapes. SetupQuestion fills the slots.
 * checkPosition takes a slot index and accepts a drop only when it is the answer slot and near the
 * target. delayedDestroyObjects then resets the choices and asks GameDecider for the next
 * question.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using com.ootii.Messages;

public class Matching : MonoBehaviour
{
	public List<Sprite> shapesList = new List<Sprite> ();
	public List<string> shapesName = new List<string> ();
	public List<GameObject> choicesObjects = new List<GameObject> ();
    public GameObject missingObject;
    public TextMeshProUGUI instruction;

    GameDecider gameDecider;
	int[] choicesNum;
	Vector3[] originalPos;
	int chosenNumber;

	static int positionOfAnswer;

	bool canTouch = true;

	// Use this for initialization
	void Start ()
	{
		gameDecider = (GameDecider)gameObject.GetComponent (typeof(GameDecider));
	}
	
	public void SetupQuestion ()
	{
        choicesNum = new int[4] { -1, -1, -1, -1 };
        originalPos = new Vector3[4];

        canTouch = true;
        chosenNumber = Random.Range (0, shapesList.Count);
		positionOfAnswer = Random.Range (0, choicesNum.Length);
		instruction.text = "Match the " + shapesName [chosenNumber] + " to its shadow";
		QuestionAnswerAudio.queQuestion ("matching", null, null);
		StartCoroutine (QuestionAnswerAudio.playQuestion ());
		missingObject.GetComponent<Image> ().sprite = shapesList [chosenNumber];

		int randomObject;

        // The answer slot gets chosenNumber, and each other slot redraws until it differs from
        // chosenNumber and from every slot filled so far; unfilled slots hold -1 and never match.
        // shapesList needs at least four shapes for this loop to end. Example: shape 2 in slot 1
        // may give {4,2,0,5}.
        for (int i = 0; i < choicesNum.Length; i++)
        {
            if (i == positionOfAnswer)
            {
                choicesNum[i] = chosenNumber;
            }
            else
            {
                do
                {
                    randomObject = Random.Range(0, shapesList.Count);
                } while (randomObject == choicesNum[0] || randomObject == choicesNum[1] || randomObject == choicesNum[2] || randomObject == choicesNum[3] || randomObject == chosenNumber);

                choicesNum[i] = randomObject;
            }
        }

        for (int i = 0; i < choicesNum.Length; i++)
        {
            choicesObjects[i].SetActive(true);
            originalPos[i] = choicesObjects[i].transform.localPosition;
            choicesObjects[i].GetComponent<Image>().sprite = shapesList[choicesNum[i]];
            // The collider is sized to the RectTransform's rect; the Vector3 converts to the
            // Vector2 size, so the -1 is dropped.
            choicesObjects[i].GetComponent<BoxCollider2D>().size = new Vector3(choicesObjects[i].GetComponent<RectTransform>().rect.width, choicesObjects[i].GetComponent<RectTransform>().rect.height, -1);
            choicesObjects[i].GetComponent<BoxCollider2D>().enabled = true;

            // Gives DragMatching this choice's slot index i.
            choicesObjects[i].GetComponent<DragMatching>().spriteNumber = i;
        }
    }

    public void checkPosition(int num)
    {
        // The distance, in world units, is taken from the target to the choice in the answer slot.
        // It must be under 1, and num must equal positionOfAnswer, for the drop to count as
        // correct.
        float dist = Vector2.Distance(missingObject.transform.position, choicesObjects[positionOfAnswer].transform.position);

        if (dist < 1)
        {
            if (num == positionOfAnswer)
            {
                choicesObjects[num].GetComponent<BoxCollider2D>().enabled = false;

                AudioFx.playCorrectAudio();
                MessageDispatcher.SendMessage(this, "CORRECTANSWER", 1, 0);
                MessageDispatcher.SendMessage(this, "OnParticle", missingObject.transform.position, 0);
                // iTween with time 0 snaps the answer onto the target at z -1.
                iTween.MoveTo(choicesObjects[num], new Vector3(missingObject.transform.position.x, missingObject.transform.position.y, -1), 0);
                StartCoroutine(delayedDestroyObjects());
            }
            else
            {
                MessageDispatcher.SendMessage(this, "WRONGANSWER", 1, 0);
                AudioFx.playWrongAudio();
                // A wrong or distant drop sends the dragged choice back to the spot recorded in
                // SetupQuestion.
                choicesObjects[num].transform.localPosition = originalPos[num];
            }
        }
        else
        {
            MessageDispatcher.SendMessage(this, "WRONGANSWER", 1, 0);
            AudioFx.playWrongAudio();
            choicesObjects[num].transform.localPosition = originalPos[num];
        }
	}

	public IEnumerator delayedDestroyObjects ()
	{
            // After 3 seconds every choice is put back and hidden, then GameDecider raises
            // OnQuestionFinished and sets up the next question.
            yield return new WaitForSeconds(3.0f);

        for (int i = 0; i < choicesObjects.Count; i++)
        {
            choicesObjects[i].transform.localPosition = originalPos[i];
            choicesObjects[i].SetActive(false);
        }

        MessageDispatcher.SendMessage(this, "QUESTIONOVER", 1.0f, 0);
        gameDecider.finishQuestion();
        gameDecider.decideWhichGame();
    }
}
