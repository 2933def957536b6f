/*
 * Picks and starts each question for the mini-games that sit as components on the same GameObject.
 * decideWhichGame hides every game panel and asks the AdManager whether an ad is due. If no ad is
 * due, it calls OnStartGame, which reads the level, shows the matching panel, calls that game's
 * SetupQuestion and raises OnQuestionFired. Addition, Counting and Matching call finishQuestion
 * and then decideWhichGame when a question ends, so the cycle repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameDecider : MonoBehaviour
{
	public List<GameObject> objectsOfGame = new List<GameObject> ();
	public GameObject gameboard;

    Addition addition;
    Subtraction subtraction;
    Counting counting;
    MissingNumbers missingNumbers;
    Sizes sizes;
    Matching matching;

    int randomGame;
	bool start;
    /// <summary>
    /// Set to true when level 0 picks games at random.
    /// </summary>
    public static bool playAll = false;

    public delegate void QuestionDelegate();
    public static event QuestionDelegate OnQuestionFired;
    public static event QuestionDelegate OnQuestionFinished;


	// Use this for initialization
	void Start ()
	{
		start = true;

		// Expects each game component on this same GameObject.
		addition = (Addition)gameObject.GetComponent (typeof(Addition));
		subtraction = (Subtraction)gameObject.GetComponent (typeof(Subtraction));
        counting = (Counting)gameObject.GetComponent (typeof(Counting));
		missingNumbers = (MissingNumbers)gameObject.GetComponent (typeof(MissingNumbers));
		sizes = (Sizes)gameObject.GetComponent (typeof(Sizes));
		matching = (Matching)gameObject.GetComponent (typeof(Matching));

		decideWhichGame ();
        playAll = false;

        if(GameObject.Find ("MusicManager")){
            GameObject.Find ("MusicManager").GetComponent<AudioSource>().volume = 0.3f;
        }
    }

    public IEnumerator OnDelayChooseGame()
    {
        yield return new WaitForSeconds(1f);
        decideWhichGame ();
    }

	//chooses the game to be played
	public void decideWhichGame ()
    {
		QuestionAnswerAudio.resetStopCondition();

        for (int i = 0; i < objectsOfGame.Count; i++)
        {
            objectsOfGame[i].SetActive(false);
        }

        if (start == true)
        {
            start = false;
        }

        if (start == false)
        {
            // Expects a scene object named AdManager with an AdManager component. When OnCheckAds
            // returns true, the board is hidden and no question is started here.
            if (!GameObject.Find("AdManager").GetComponent<AdManager>().OnCheckAds())
            {

                Debug.Log("not to ads");
                gameboard.SetActive(true);
                OnStartGame();

            }
            else
            {
                Debug.Log("toads");
                gameboard.SetActive(false);
            }
        }
        else
        {
            OnStartGame();
        }
    }

    public void OnStartGame()
    {
        // Reseeded from the clock for each question; the unchecked cast keeps only the low 32 bits
        // of the tick count.
        Random.seed = (int)System.DateTime.Now.Ticks;
        randomGame = MainAppManager.Instance.getLevel();
        gameboard.SetActive(true);

        for (int i = 0; i < objectsOfGame.Count; i++)
        {
            objectsOfGame[i].SetActive(false);
        }

        // Levels 1 and 2 share panel 0, and levels 3 to 6 map to panels 1 to 4, so objectsOfGame
        // needs at least five entries.
        if (randomGame == 1 || randomGame == 2)
        {
            objectsOfGame[0].SetActive(true);
        }
        else if (randomGame == 3)
        {
            objectsOfGame[1].SetActive(true);
        }
        else if (randomGame == 4)
        {
            objectsOfGame[2].SetActive(true);
        }
        else if (randomGame == 5)
        {
            objectsOfGame[3].SetActive(true);
        }
        else if (randomGame == 6)
        {
            objectsOfGame[4].SetActive(true);
        }

        // Level 0 draws a game from 1 to 6 and shows its panel; for example, a draw of 3 shows
        // panel 1 and starts Counting.
        if (randomGame == 0)
        {
            playAll = true;

            randomGame = Random.Range(0, 6) + 1;

            if (randomGame == 1 || randomGame == 2)
            {
                objectsOfGame[0].SetActive(true);
            }
            else if (randomGame == 3)
            {
                objectsOfGame[1].SetActive(true);
            }
            else if (randomGame == 4)
            {
                objectsOfGame[2].SetActive(true);
            }
            else if (randomGame == 5)
            {
                objectsOfGame[3].SetActive(true);
            }
            else if (randomGame == 6)
            {
                objectsOfGame[4].SetActive(true);
            }
        }

        // A level outside 0 to 6 shows no panel and sets up no question, yet startQuestion still
        // runs.
        switch (randomGame)
        {
            case 1:
                addition.SetupQuestion();
                break;
            case 2:
                subtraction.SetupQuestion();
                break;
            case 3:
                counting.SetupQuestion();
                break;
            case 4:
                missingNumbers.SetupQuestion();
                break;
            case 5:
                sizes.SetupQuestion();
                break;
            case 6:
                matching.SetupQuestion();
                break;
            default:
                break;
        }

		startQuestion ();


    }

    public void finishQuestion()
    {
        // The null check skips raising the event when nothing has subscribed.
        if (OnQuestionFinished != null)
            OnQuestionFinished();
    }

    public void startQuestion ()
    {
        if (OnQuestionFired != null)
            OnQuestionFired();
    }
}
