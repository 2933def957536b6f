/*
 * Plays each level of GameScene by starting at the level screen and tapping its LevelN button. It
 * reads the printed look output to learn which board, counts and choices are shown, and drives the
 * game with tap, drag and wait commands. The audio, anim and scene lines those commands print are
 * then checked. Showing puts the name holding the right answer first, so index 0 is the right
 * choice and index 1 a wrong one. The Score label reads "N/5" for the question being played.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>GameScene: each level's question, played from the level screen.</summary>
public class GameTests : Playing
{
	/// <summary>
	/// Levels 1 and 2 differ by the Operand sprite; for the other levels what is empty, so only the
	/// named object has to be shown.
	/// </summary>
	[Theory]
	[InlineData (1, "Operand", "operands/plus")]
	[InlineData (2, "Operand", "operands/minus")]
	[InlineData (3, "CountingBoard", "")]
	[InlineData (4, "MissingNumbersBoard", "")]
	[InlineData (5, "SizesBoard", "")]
	[InlineData (6, "MatchingBoard", "")]
	public void ALevelShowsItsBoard (int level, string name, string what)
	{
		Assert.Contains ("scene GameScene", Level (level));
		Assert.Contains (what, Seen (name));
		// Exactly one of the five boards may be on screen at once.
		Assert.Single (new[] { "AdditionBoard", "CountingBoard", "MissingNumbersBoard", "SizesBoard", "MatchingBoard" }, board => Seen (board) != null);
	}

	[Fact]
	public void LevelZeroPlaysOneBoardAtRandom ()
	{
		Level (0);
		Assert.Single (new[] { "AdditionBoard", "CountingBoard", "MissingNumbersBoard", "SizesBoard", "MatchingBoard" }, board => Seen (board) != null);
		Assert.Contains ("\"1/5\"", Seen ("Score"));
	}

	[Fact]
	public void AdditionRightChoiceIsTheCountOfFruitAndAWrongOneDrops ()
	{
		Level (1);
		// First1..First8 and Second1..Second8 are the fruit shown; with 3 and 4 of them the sum 7
		// must equal FirstNumber plus SecondNumber and marks the right choice by "numbers/7 ",
		// whose trailing space keeps a one-digit number from matching inside a longer one.
		int sum = Shown ("First", 8) + Shown ("Second", 8);
		Assert.Equal (Number ("FirstNumber") + Number ("SecondNumber"), sum);
		string[] choices = Showing ("Choice", 4, "numbers/" + sum + " ");
		Assert.Equal (4, choices.Select (Number).Distinct ().Count ());

		Type ("tap " + choices [1]);
		Assert.Equal (-15, Y (choices [1]));
		// A wrong choice drops to y -15 and stays. A second after the right tap, the right choice
		// is gone and its number shows on Answer; two more seconds move the score on.
		Type ("tap " + choices [0], "wait 1");
		Assert.Null (Seen (choices [0]));
		Assert.Contains ("numbers/" + sum + " ", Seen ("Answer"));
		Type ("wait 2");
		Assert.Contains ("\"2/5\"", Seen ("Score"));
	}

	[Fact]
	public void SubtractionRightChoiceIsTheDifference ()
	{
		Level (2);
		int difference = Shown ("First", 8) - Shown ("Second", 8);
		Assert.Equal (Number ("FirstNumber") - Number ("SecondNumber"), difference);
		Assert.InRange (difference, 1, 8);
		string[] choices = Showing ("Choice", 4, "numbers/" + difference + " ");
		Assert.Equal (4, choices.Select (Number).Distinct ().Count ());
		Assert.Contains ("audio AudioFx: audio/fx/correct", Type ("tap " + choices [0], "wait 1"));
		Assert.Contains ("numbers/" + difference + " ", Seen ("Answer"));
	}

	/// <summary>
	/// Reads N from the "Find N pig" instruction, checks that N of Pig1..Pig7 are shown, and taps
	/// Pig1 to PigN in order, returning everything printed.
	/// </summary>
	static string countPigs ()
	{
		int pigs = int.Parse (Regex.Match (Seen ("Instruction"), @"Find (\d+) pig").Groups [1].Value);
		Assert.Equal (pigs, Shown ("Pig", 7));
		return Type (Enumerable.Range (1, pigs).Select (i => "tap Pig" + i).ToArray ());
	}

	[Fact]
	public void CountingShowsAndSaysEachNumberThenMovesOn ()
	{
		Level (3);
		Assert.Null (Seen ("Gameboard"));
		string heard = countPigs ();
		// The loop bound re-counts the shown Count objects on each pass; each tapped pig adds
		// CountI showing numbers/I and speaks audio/numbers/I.
		for (int i = 1; i <= Shown ("Count", 7); i++) {
			Assert.Contains ("audio QuestionAudio: audio/numbers/" + i, heard);
			Assert.Contains ("numbers/" + i + " ", Seen ("Count" + i));
		}
		Assert.Contains ("anim Character: Yes", Type ("wait 3"));
		Assert.Contains ("\"2/5\"", Seen ("Score"));
	}

	/// <summary>
	/// Exactly one of Run1..Run3 is hidden, and that index is the gap. A shown neighbour (Run2 when
	/// the gap is first, else Run1) gives the missing number, since the run counts up by one. Gap 3
	/// with Run1 showing 4 gives 4 + 3 - 1 = 6; gap 1 with Run2 showing 5 gives 5 + 1 - 2 = 4.
	/// </summary>
	static string[] missingNumberChoices (out int gap, out int missing)
	{
		gap = Enumerable.Range (1, 3).Single (i => Seen ("Run" + i) == null);
		int shown = gap == 1 ? 2 : 1;
		missing = Number ("Run" + shown) + gap - shown;
		return Showing ("GapChoice", 4, "numbers/" + missing + " ");
	}

	[Fact]
	public void MissingNumberFillsTheGap ()
	{
		Level (4);
		int gap, missing;
		string[] choices = missingNumberChoices (out gap, out missing);
		Assert.InRange (missing, 1, 9);
		Assert.Equal (4, choices.Select (Number).Distinct ().Count ());
		Type ("tap " + choices [0]);
		Assert.Equal (missing, Number ("Run" + gap));
	}

	[Fact]
	public void SizesRightChoiceIsTheAskedSize ()
	{
		Level (5);
		Match asked = Regex.Match (Seen ("Instruction"), @"Which (\w+) is (bigger|smaller)\?");
		Assert.Contains ("shapes/" + asked.Groups [1].Value, Seen ("Size1"));
		// The big shape is drawn at scale 1.5 and the small one at 0.75; reversing the pair for
		// "smaller" puts the asked one first.
		string[] bigFirst = Showing ("Size", 2, "scale (1.5");
		Assert.Contains ("scale (0.75", Seen (bigFirst [1]));
		string[] choices = asked.Groups [2].Value == "bigger" ? bigFirst : bigFirst.Reverse ().ToArray ();
		Assert.Contains ("audio AudioFx: audio/fx/wrong", Type ("tap " + choices [1]));
		Assert.Contains ("audio AudioFx: audio/fx/correct", Type ("tap " + choices [0]));
	}

	[Fact]
	public void MatchingKeepsTheRightShapeOnTheShadowAndSendsAWrongOneBack ()
	{
		Level (6);
		string shadow = Regex.Match (Seen ("Shadow"), @"shapes/\w+ ").Value;
		string[] shapes = Showing ("Shape", 4, shadow);
		string wrongPlace = Seen (shapes [1]);
		Assert.Contains ("anim Character: No", Type ("drag " + shapes [1] + " Shadow"));
		Assert.Equal (wrongPlace, Seen (shapes [1]));
		Assert.Contains ("anim Character: Yes", Type ("drag " + shapes [0] + " Shadow"));
		Assert.Contains ("at (0, 0.5)", Seen (shapes [0]));
		// look is typed after the wait so that the Score line is part of what Type returns.
		Assert.Contains ("\"2/5\"", Type ("wait 3", "look"));
	}

	[Fact]
	public void QuestionIsSpokenInPartsUntilAnAnswerStopsIt ()
	{
		// Within three seconds the question is spoken as four QuestionAudio clips: which, the
		// shape, is, then the size.
		string heard = Level (5) + Type ("wait 3");
		string shape = Regex.Match (Seen ("Instruction"), @"Which (\w+) is (\w+)").Groups [1].Value;
		string size = Regex.Match (Seen ("Instruction"), @"Which (\w+) is (\w+)").Groups [2].Value;
		string[] parts = Regex.Matches (heard, "audio QuestionAudio: (.+)").Select (m => m.Groups [1].Value.Trim ()).ToArray ();
		Assert.Equal (new[] { "audio/questions/which", "audio/shapes/" + shape, "audio/questions/is", "audio/questions/" + size }, parts);

		Level (5);
		bool bigger = Seen ("Instruction").Contains ("bigger");
		// Index bigger ? 1 : 0 picks the size not asked for, so even a wrong answer after one
		// second stops the rest of the question.
		Type ("wait 1", "tap " + Showing ("Size", 2, "scale (1.5") [bigger ? 1 : 0]);
		Assert.DoesNotContain ("audio QuestionAudio", Type ("wait 3"));
	}

	[Fact]
	public void AnswerFeedbackCheersOrBuzzes ()
	{
		Level (4);
		int gap, missing;
		string[] choices = missingNumberChoices (out gap, out missing);
		string wrong = Type ("tap " + choices [1]);
		// \s ends the clip name, so only negative-1 to negative-7 pass here and positive-1 to
		// positive-11 below.
		Assert.Matches ("audio SoundEffectsAudio: audio/negative/negative-[1-7]\\s", wrong);
		Assert.Contains ("anim Character: No", wrong);
		Assert.Contains ("audio AudioFx: audio/fx/wrong", wrong);
		string right = Type ("tap " + choices [0]);
		Assert.Matches ("audio SoundEffectsAudio: audio/positive/positive-([1-9]|1[01])\\s", right);
		Assert.Contains ("anim Character: Yes", right);
		Assert.Contains ("audio AudioFx: audio/fx/correct", right);
	}

	[Fact]
	public void ProgressCountsFiveQuestionsThenTheStickerSceneLoads ()
	{
		Level (3);
		for (int question = 1; question <= 5; question++) {
			Assert.Contains ("\"" + question + "/5\"", Seen ("Score"));
			countPigs ();
			Assert.DoesNotContain ("scene StickerScene", Type ("wait 3"));
		}
		// After the fifth answer the score reads 6/5, and StickerScene loads only two seconds
		// later.
		Assert.Contains ("\"6/5\"", Seen ("Score"));
		Assert.Contains ("scene StickerScene", Type ("wait 2"));
	}

	[Fact]
	public void NoAdIsDueSoTheQuestionStarts ()
	{
		string started = Start ("GameScene");
		Assert.Contains ("not to ads", started);
		Assert.Matches ("\"\\w+", Seen ("Instruction"));
		Assert.Contains ("\"1/5\"", Seen ("Score"));
	}

	[Fact]
	public void HomeButtonAndHomeColliderGoBackToTheLevelScreen ()
	{
		Level (1);
		// The pop sound must come straight before the scene change; \r is removed so the check
		// holds where the console writes CRLF.
		Assert.Contains ("audio AudioManager: audio/fx/pop\nscene LevelScreenScene", Type ("tap HomeButton").Replace ("\r", ""));
		Type ("tap Level5");
		Assert.NotNull (Seen ("SizesBoard"));
		Assert.Contains ("scene LevelScreenScene", Type ("tap Home"));
	}

	[Fact]
	public void ScreenScalerFitsTheStageToTheScreen ()
	{
		// Doubles the 1024x768 screen that the finally block puts back for later tests; after a
		// short wait the Stage is scaled by 2 and the camera's orthographic size is 7.68, checked
		// to three decimals.
		Screen.width = 2048;
		Screen.height = 1536;
		try {
			Start ("GameScene");
			Type ("wait 0.05");
			Assert.Contains ("scale (2, 2)", Seen ("Stage"));
			Assert.Equal (7.68f, Camera.main.orthographicSize, 3);
		} finally {
			Screen.width = 1024;
			Screen.height = 768;
		}
	}

	[Fact]
	public void QuestionLabelAndSpokenQuestionsOfOtherKinds ()
	{
		Start ("GameScene");
		Type ("wait 3");
		Printed (() => QuestionManager.setQuestionText ("Which color is red?"));
		Assert.Contains ("\"Which color is red?\"", Seen ("Instruction"));
		AudioQuestions questions = GameObject.Find ("QuestionAudio").GetComponent<AudioQuestions> ();
		string heard = Printed (() => {
			// queQuestion sets the kind and value that playQuestion, run as a coroutine on the
			// QuestionAudio object, then speaks; a colors question opens with which-color-is.
			AudioQuestions.queQuestion ("colors", "red");
			questions.StartCoroutine (AudioQuestions.playQuestion ());
		}) + Type ("wait 1");
		Assert.Contains ("audio QuestionAudio: audio/questions/which-color-is\n", heard);
		Assert.Contains ("audio QuestionAudio: audio/colors/red\n", heard);
		heard = Printed (() => {
			// With biggerSmaller and no value, which, is and bigger play back to back with nothing
			// between them.
			AudioQuestions.queQuestion ("biggerSmaller", null);
			questions.StartCoroutine (AudioQuestions.playQuestion ());
		}) + Type ("wait 2");
		Assert.Contains ("audio/questions/which\naudio QuestionAudio: audio/questions/is\naudio QuestionAudio: audio/questions/bigger\n", heard);
	}
}
