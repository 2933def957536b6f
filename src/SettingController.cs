/*
 * Runs a settings panel and a credits panel, toggles background music, and sends link buttons
 * through a parent gate. Buttons that lead outside the app send PARENTGATE with an upper-case key.
 * When a PARENTGATERETURN message later carries that key, OnParentGateReturn opens the matching
 * page, mail draft or store listing. The listener is registered while the component is enabled.
 */
using UnityEngine;
using TMPro;
using com.ootii.Messages;

public class SettingController : MonoBehaviour
{
	//*******Parent Gate******//
	public GameObject settingObj;

	public GameObject creditObj;


	public string titleApp;
	public string iOSAppID;
	public string GplayBundleId;

	bool musicToggle = false;
	GameObject musicManager;
	public GameObject musicText;

	public TextMeshProUGUI vertext;

	void OnEnable ()
	{
		MessageDispatcher.AddListener ("PARENTGATERETURN", OnParentGateReturn, true);
		vertext.text = Application.version;
	}

	void OnDisable ()
	{

		MessageDispatcher.RemoveListener ("PARENTGATERETURN", OnParentGateReturn, true);

		int music = ES2.Load<int> ("musicCheck");
	}

	// Use this for initialization
	void Start ()
	{
		creditObj.SetActive (false);
		settingObj.SetActive (false);
		print ("setting");


		// The object named MusicManager is looked up once and used here and in BtnTapped. The
		// label shows whether music is playing at start, not any saved value.
		musicManager = GameObject.Find ("MusicManager");

		if (musicManager.GetComponent<AudioSource> ().isPlaying) {
			musicText.GetComponent<TextMeshProUGUI> ().text = "On";
		} else {
			musicText.GetComponent<TextMeshProUGUI> ().text = "Off";
		}


		if (GameObject.Find ("MusicManager")) {
			GameObject.Find ("MusicManager").GetComponent<AudioSource> ().volume = 1;
		}

		
	}

	public void BtnTapped (string btnName)
	{

		// Every button sends PopButton before its name is checked.
		MessageDispatcher.SendMessage (this, "PopButton", 1, 0);


		if (btnName == "likeus") {

			// Nothing opens here; the link waits for the gate's reply.
			MessageDispatcher.SendMessage (this, "PARENTGATE", "LIKEUS", 0);

		} else if (btnName == "music") {

			AudioSource music = musicManager.GetComponent<AudioSource> ();

			int musicOn = ES2.Load<int> ("musicCheck");

			// The toggle follows whether the source is playing at that moment. It writes 2 under
			// musicCheck when turning music off and 1 when turning it on.
			if (music.isPlaying) {
				musicText.GetComponent<TextMeshProUGUI> ().text = "Off";
				music.Stop ();
				ES2.Save<int> (2, "musicCheck");
			} else {
				musicText.GetComponent<TextMeshProUGUI> ().text = "On";
				music.Play ();
				ES2.Save<int> (1, "musicCheck");
			}
		


		} else if (btnName == "moregames") {

			MessageDispatcher.SendMessage (this, "PARENTGATE", "MOREGAMES", 0);
		
		} else if (btnName == "privacy") {

			MessageDispatcher.SendMessage (this, "PARENTGATE", "PRIVACY", 0);


		} else if (btnName == "contactus") {

			MessageDispatcher.SendMessage (this, "PARENTGATE", "CONTACTUS", 0);


		} else if (btnName == "moreApps") {

			// This button's key is FPSITE, which the reply handler matches as fpsite.
			MessageDispatcher.SendMessage (this, "PARENTGATE", "FPSITE", 0);

		} else if (btnName == "rateme") {

			MessageDispatcher.SendMessage (this, "PARENTGATE", "RATEME", 0);

		} else if (btnName == "closeSettings") {

			settingObj.SetActive (false);
					

		} else if (btnName == "credits") {

			// The credits and settings panels swap so that only one of them is active.
			creditObj.SetActive (true);
			settingObj.SetActive (false);

		} else if (btnName == "closeCredits") {

			creditObj.SetActive (false);
			settingObj.SetActive (true);
		} else if (btnName =="settingOpen") {
			settingObj.SetActive(true);
		}

	}

	string MyEscapeURL (string url)
	{
		// EscapeURL encodes a space as '+', and a literal plus is already %2B. Replacing '+'
		// therefore changes only the spaces, which become %20 in the mailto fields.
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}

	/// <summary>
	/// Acts only on the keys listed below, in any case, and ignores any others. The cast throws if
	/// the message data is not a string.
	/// </summary>
	void OnParentGateReturn (IMessage rMessage)
	{

		Debug.Log ("fired PGreturn");

		// BtnTapped sends the keys in capitals, so they are compared lower-cased.
		string gateKey = ((string)rMessage.Data).ToLower ();

		if (gateKey == "likeus") {
		
			Application.OpenURL ("https://www.facebook.com/ExampleKidsApps");

		}

		if (gateKey == "moregames") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Kids%20Studio&hl=en");
		
		}

		if (gateKey == "privacy") {

			Application.OpenURL ("http://kidsstudio.example/privacy-policy/");

		}

		if (gateKey == "contactus") {
		
			string email = "support@kidsstudio.example";
			string subject = MyEscapeURL ("Feedback for " + titleApp);
			string body = MyEscapeURL ("Your Message:");
			// The subject used in the mail is this one, which ends in " Gplay".
			subject = MyEscapeURL ("Feedback for " + titleApp + " Gplay");


			Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);

		}


		if (gateKey == "restore") {


		}

		if (gateKey == "rateme") {
			// The store listing comes from GplayBundleId as set on the component.
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + GplayBundleId);

		}

		if (gateKey == "fpsite") {
			Application.OpenURL ("http://kidsstudio.example");
		}


	}
}
