/*
 * Both the UI button call and a click on this object's collider return to LevelScreenScene.
 */
using UnityEngine;

public class GameBtnPressed : MonoBehaviour
{
	public void homeBtnPress ()
	{
		AudioManager.playPopButton();
		Application.LoadLevel ("LevelScreenScene");
	}

	void OnMouseDown ()
	{
		AudioManager.playPopButton();
		Application.LoadLevel ("LevelScreenScene");
	}
}
