/*
 * Plays a pop sound on every tap; 1 loads SettingScreen, 2 opens a web page, and other values do
 * nothing more.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditController : MonoBehaviour
{
	public void creditEvent (int numTapped)
	{
		AudioManager.playPopButton();

		if (numTapped == 1) {  
            Application.LoadLevel("SettingScreen");
        }
		else if (numTapped == 2) {
				Application.OpenURL("http://kidsgames.example");
		}
	}
}
