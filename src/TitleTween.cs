using UnityEngine;

public class TitleTween : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

		// The object starts at y 14 and springs back to its placed position over one second.
		iTween.MoveFrom (gameObject, iTween.Hash ("y", 14, "easetype", "spring", "time", 1.0f));
		

	}
	
	// Update is called once per frame
	void Update ()
	{

		
	
	}
}
