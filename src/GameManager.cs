/*
 * Keeps one GameManager alive across scene loads and creates one on first access to Instance if
 * none exists. On Start it seeds Random, spawns a sprite object and sets a GUI text.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public int GameScore;
    private static GameManager instance = null;
    private GameObject gText;
    private int randomValue;

    public static GameManager Instance
    {
        get
        {
            if (instance == null){
                // AddComponent runs Awake at once, and Awake stores the new component in instance.
                instance = new GameObject("GameManagerObject").AddComponent<GameManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// A second copy destroys its own object and leaves instance as it is.
    /// </summary>
    void Awake(){
        if(instance){
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

	void Start ()
	{
        // The fixed seed 23 makes the Random sequence repeat on every run until something reseeds
        // it.
        Random.seed = 23;
        Debug.Log(Random.value);

        GameObject newObject = new GameObject ("testNEWGAMEOBJECT");
        newObject.AddComponent<SpriteRenderer>();
        newObject.AddComponent<BoxCollider2D>();

        SpriteRenderer newObjectSpriteRenderer = newObject.GetComponent<SpriteRenderer>();
        newObjectSpriteRenderer.sprite = Resources.Load<Sprite>("Objects/hat");
		newObjectSpriteRenderer.sortingOrder = 1;

        newObject.transform.position = new Vector3(3.0f,3.0f,0.0f);
        newObject.transform.localScale = new Vector3(0.6f,0.6f,0.0f);

        // Expects a scene object named GUI Text that has a GUIText component.
        gText = GameObject.Find("GUI Text");
        GUIText gTextScript = gText.GetComponent<GUIText>();
        gTextScript.text = "New Text";

	}
}
