/*
 * Drives the title, settings and credits screens through the Playing helpers. It checks which
 * panels are shown, where the sliding panels stand, what the music toggle saves through ES2, and
 * which links print a "url" line. On the settings screen each link first opens a parent gate with
 * a multiplication question: only the right answer opens the link, and either answer closes the
 * gate. On the title screen links open at once.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The title, settings and credits screens, and the parent gate before each link.</summary>
public class ScreenTests : Playing
{
	[Fact]
	public void SettingsOpenCloseShowCreditsKeepMusicAndShowTheVersion ()
	{
		Start ("SettingScreen");
		Assert.Contains ("\"1.0\"", Seen ("Version"));
		Assert.Null (Seen ("SettingPanel"));
		Type ("tap SettingOpen");
		string music = Seen ("MusicText");
		Assert.Contains ("\"On\"", music);
		Type ("tap music");
		Assert.Contains ("\"Off\"", Seen ("MusicText"));
		// Turning music off saves musicCheck as 2; turning it back on saves 1 and restores the
		// first label.
		Assert.Equal (2, ES2.Load<int> ("musicCheck"));
		Type ("tap music");
		Assert.Equal (music, Seen ("MusicText"));
		Assert.Equal (1, ES2.Load<int> ("musicCheck"));
		Type ("tap credits");
		Assert.NotNull (Seen ("CreditsPanel"));
		Assert.Null (Seen ("SettingPanel"));
		Type ("tap closeCredits");
		Assert.Null (Seen ("CreditsPanel"));
		Type ("tap closeSettings");
		Assert.Null (Seen ("SettingPanel"));
	}

	/// <summary>
	/// Reads "What is A x B?" and, for 3 x 4, puts the GateAnswer showing "12" first; the quotes
	/// keep an answer of 2 from matching a line that shows 12. Taps that answer when right, else
	/// another of the three distinct answers.
	/// </summary>
	static string answerGate (bool right)
	{
		Match product = Regex.Match (Seen ("GateQuestion"), @"What is (\d+) x (\d+)\?");
		int answer = int.Parse (product.Groups [1].Value) * int.Parse (product.Groups [2].Value);
		string[] answers = Showing ("GateAnswer", 3, "\"" + answer + "\"");
		Assert.Equal (3, answers.Select (Number).Distinct ().Count ());
		return Type ("tap " + answers [right ? 0 : 1]);
	}

	/// <summary>
	/// Data ending in \n pin the end of the printed url line, so a longer address would not pass.
	/// </summary>
	[Theory]
	[InlineData ("likeus", "https://www.facebook.com/ExampleKidsApps")]
	[InlineData ("moregames", "https://play.google.com/store/apps/developer?id=Example%20Kids%20Studio&hl=en")]
	[InlineData ("privacy", "http://kidsstudio.example/privacy-policy/")]
	[InlineData ("contactus", "mailto:support@kidsstudio.example?subject=Feedback%20for%20Kids%20Math%20Gplay&body=Your%20Message%3A\n")]
	[InlineData ("moreApps", "http://kidsstudio.example\n")]
	[InlineData ("rateme", "https://play.google.com/store/apps/details?id=com.kidsstudio.kidsmath")]
	public void SettingLinksOpenOnlyBehindTheRightGateAnswer (string button, string url)
	{
		Start ("SettingScreen");
		// The button alone prints no url; it only opens the gate.
		Assert.DoesNotContain ("url", Type ("tap SettingOpen", "tap " + button));
		Assert.Contains ("url " + url, answerGate (true));
		Assert.Null (Seen ("ParentGatePanel"));

		// The same button reopens the gate for the wrong-answer round without opening settings
		// again.
		Type ("tap " + button);
		Assert.DoesNotContain ("url", answerGate (false));
		Assert.Null (Seen ("ParentGatePanel"));
	}

	[Fact]
	public void CreditsGoBackToSettingsOrToTheWebsite ()
	{
		Start ("SettingScreen");
		Type ("tap SettingOpen", "tap credits");
		Assert.Contains ("url http://kidsgames.example", Type ("tap Website"));
		Assert.Contains ("scene SettingScreen", Type ("tap Back"));
	}

	[Fact]
	public void TitlePanelsDropDownAndCloseAndPlayReachesTheLevelScreen ()
	{
		Start ("TitleScreen");
		// Both panels start off screen at y 3840. Settings drops SettingBG to 0 and close lifts it
		// back; credits brings InfoBG to 384, and CloseInfo lifts it while leaving SettingBG at
		// 384.
		Assert.Equal (3840, Y ("SettingBG"));
		Assert.Equal (3840, Y ("InfoBG"));
		Assert.Contains ("\"Kids Math\"", Seen ("InfoTitle"));
		Type ("tap Settings");
		Assert.Equal (0, Y ("SettingBG"));
		Type ("tap close");
		Assert.Equal (3840, Y ("SettingBG"));
		Type ("tap credits");
		Assert.Equal (384, Y ("InfoBG"));
		Type ("tap CloseInfo");
		Assert.Equal (3840, Y ("InfoBG"));
		Assert.Equal (384, Y ("SettingBG"));
		Assert.Contains ("scene LevelScreenScene", Type ("tap Play"));
		Assert.NotNull (Seen ("Level1"));
	}

	[Fact]
	public void TitleMusicChoiceIsFoundAgain ()
	{
		Start ("TitleScreen");
		string music = Seen ("MusicText");
		Type ("tap music");
		Assert.NotEqual (music, Seen ("MusicText"));
		Start ("TitleScreen");
		Assert.NotEqual (music, Seen ("MusicText"));
		// Starting the title screen again shows the toggled label, read back from the music key,
		// which holds 0 for On and 1 for Off.
		Assert.Equal (Seen ("MusicText").Contains ("\"On\"") ? 0 : 1, ES2.Load<int> ("music"));
	}

	[Theory]
	[InlineData ("likeus", "https://www.facebook.com/ExampleKidsApps")]
	[InlineData ("moregames", "https://play.google.com/store/apps/developer?id=Example%20Kids%20Studio&hl=en")]
	[InlineData ("privacy", "http://kidsstudio.example/privacy-policy/")]
	[InlineData ("contactus", "mailto:support@kidsstudio.example?subject=Feedback%20for%20Kids%20Math%20Gplay&body=Your%20Message%3A%20\n")]
	[InlineData ("rateme", "https://play.google.com/store/apps/details?id=com.kidsstudio.kidsmath")]
	[InlineData ("link", "http://kidsstudio.example\n")]
	public void TitleLinksOpen (string button, string url)
	{
		Start ("TitleScreen");
		// Here links open on one tap, with no gate.
		Assert.Contains ("url " + url, Type ("tap " + button));
	}

	[Fact]
	public void OneGameManagerAcrossScenesPutsTheHatAndTheText ()
	{
		Start ("TitleScreen");
		Assert.Contains ("Objects/hat at (3, 3)", Seen ("testNEWGAMEOBJECT"));
		Assert.Contains ("\"New Text\"", Seen ("GUI Text"));
		Type ("tap Play");
		Assert.NotNull (Seen ("GameManager"));
		Printed (() => UnityEngine.Application.LoadLevel ("TitleScreen"));
		// Reloading the title screen twice still leaves a single GameManager in the scene.
		Assert.Single (Type ("look").Split ('\n'), line => line.StartsWith ("GameManager "));
		Printed (() => UnityEngine.Application.LoadLevel ("TitleScreen"));
		Assert.Single (Type ("look").Split ('\n'), line => line.StartsWith ("GameManager "));
	}
}
