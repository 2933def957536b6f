/*
 * Manages a settings panel and an info panel, found by name, that slide with iTween. A panel is
 * hidden by moving it to five times the screen height. Button taps play a pop sound, open links or
 * a feedback mail directly, and toggle music. The music choice is stored under "music", where 0
 * means on and 1 means off. This key is separate from the musicCheck key used by
 * SettingController.
 */
using UnityEngine;
using TMPro;
using System;

public class SettingScript : MonoBehaviour
{

	GameObject info;
	GameObject setting;

	GameObject musicManager;
	GameObject musicText;

	public string gameTitle;
	public string GplayAppBundleID;
	public int iOSAppID;

	int musicOn;

	// Use this for initialization
	void Start ()
	{
		print ("it went here");
		info = GameObject.Find ("InfoBG");
		setting = GameObject.Find ("SettingBG");

		// Both panels start hidden and move there linearly over half a second.
		iTween.MoveTo (setting, iTween.Hash ("y", Screen.height * 5, "easetype", "linear", "time", 0.5f));

		iTween.MoveTo (info, iTween.Hash ("y", Screen.height * 5, "easetype", "linear", "time", 0.5f));

		musicManager = GameObject.Find ("MusicManager");

		musicText = GameObject.Find ("MusicText");

		// If no value is saved, the default is on and it is written. Start only sets the label; it
		// does not play or stop MusicManager.
		if (ES2.Exists ("music")) {

			if (ES2.Load<int> ("music") == 0) {
				musicOn = 0;
				musicText.GetComponent<TextMeshProUGUI> ().text = "On";
			} else {
				musicOn = 1;
				musicText.GetComponent<TextMeshProUGUI> ().text = "Off";
			}
		} else {
			musicOn = 0;
			ES2.Save (musicOn, "music");
			musicText.GetComponent<TextMeshProUGUI> ().text = "On";
		}

		GameObject.Find ("InfoTitle").GetComponent<TextMeshProUGUI> ().text = gameTitle;

	}


	void Awake ()
	{
		// Only setting is found here; info is found in Start, so the info methods depend on Start
		// having run.
		setting = GameObject.Find ("SettingBG");
	}



	public void BtnTapped (string btnName)
	{

		// The close and credits buttons call methods that play this sound again.
		AudioManager.playPopButton ();

		if (btnName == "likeus") {

			Application.OpenURL ("https://www.facebook.com/ExampleKidsApps");

		}

		if (btnName == "music") {

			// Each tap flips the stored value, saves it, relabels the button and plays or stops
			// the source on MusicManager.
			if (musicOn == 1) {
				musicOn = 0;
				ES2.Save (musicOn, "music");
				musicText.GetComponent<TextMeshProUGUI> ().text = "On";
				GameObject.Find ("MusicManager").GetComponent<AudioSource> ().Play ();
			} else if (musicOn == 0) {
				musicOn = 1;
				ES2.Save (musicOn, "music");
				musicText.GetComponent<TextMeshProUGUI> ().text = "Off";
				GameObject.Find ("MusicManager").GetComponent<AudioSource> ().Stop ();
			}





		}

		if (btnName == "moregames") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Kids%20Studio&hl=en");
		}

		if (btnName == "privacy") {

			Application.OpenURL ("http://kidsstudio.example/privacy-policy/");



		}


		if (btnName == "contactus") {

			string email = "support@kidsstudio.example";
			string subject = MyEscapeURL ("Feedback for " + gameTitle);
			string body = MyEscapeURL ("Your Message: ");
			// This subject replaces the one built two lines above.
			subject = MyEscapeURL ("Feedback for " + gameTitle + " Gplay");


			Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);

		}

		if (btnName == "restore") {

			Debug.Log ("restore");

		}
		if (btnName == "rateme") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + GplayAppBundleID);

		}
		if (btnName == "close") {

			closeDropDownSettings ();

		}

		if (btnName == "credits") {

			dropDownInfo ();

		}
		if (btnName == "link") {
		
			Application.OpenURL("http://kidsstudio.example");

		}
	}

	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}

	public void dropDownSettings ()
	{
		AudioManager.playPopButton ();
		// The panel is shown at y 0 here, but closeDropDownInfo brings it back at half the screen
		// height.
		iTween.MoveTo (setting, iTween.Hash ("y", 0, "time", 1.0f));


	}

	public void closeDropDownSettings ()
	{
		AudioManager.playPopButton ();
		print ("drop down settings");
		iTween.MoveTo (setting, iTween.Hash ("y", UnityEngine.Screen.height * 5, "time", 5.0f));
		iTween.MoveTo (info, iTween.Hash ("y", UnityEngine.Screen.height * 5, "time", 5.0f));
	

	}

	public void dropDownInfo ()
	{
		AudioManager.playPopButton ();
		// Info slides in over one second while settings leaves over five.
		iTween.MoveTo (info, iTween.Hash ("y", UnityEngine.Screen.height / 2, "time", 1.0f));
		iTween.MoveTo (setting, iTween.Hash ("y", UnityEngine.Screen.height * 5, "time", 5.0f));

	}

	public void closeDropDownInfo ()
	{
		AudioManager.playPopButton ();
		iTween.MoveTo (info, iTween.Hash ("y", UnityEngine.Screen.height * 5, "time", 5.0f));
		iTween.MoveTo (setting, iTween.Hash ("y", UnityEngine.Screen.height / 2, "time", 1.0f));

	}

	public void playBtn ()
	{
		AudioManager.playPopButton ();
		// Loads the level screen by scene name.
		Application.LoadLevel ("LevelScreenScene");
	}
}
