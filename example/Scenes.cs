/*
 * Builds each named scene by hand, the way the editor would lay it out: objects at world
 * positions, scripts attached, public fields filled and button listeners wired through the Obj,
 * Add, Btn and Board helpers. Player.Start installs Build as Engine.sceneLoader, and
 * Application.LoadLevel runs it while Engine.building is set. As a result, no script's Awake,
 * OnEnable or Start runs until every reference in the scene is filled. A scene name that matches
 * none of the four builds nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

/// <summary>
/// The scenes, as a Unity scene would hold them: the objects, their scripts, the fields and buttons
/// the editor would wire. The art is blank placeholders named by their paths.
/// </summary>
public static class Scenes
{
	public static void Build (string scene)
	{
		if (scene == "TitleScreen")
			TitleScreen ();
		else if (scene == "LevelScreenScene")
			LevelScreenScene ();
		else if (scene == "GameScene")
			GameScene ();
		else if (scene == "SettingScreen")
			SettingScreen ();
	}

	static void TitleScreen ()
	{
		// Created first so the button lambdas below can capture it.
		SettingScript settingScript = Add<SettingScript> ("SettingScript");
		settingScript.gameTitle = "Kids Math";
		settingScript.GplayAppBundleID = "com.kidsstudio.kidsmath";
		GameObject info = Obj ("InfoBG");
		GameObject setting = Obj ("SettingBG");
		Add<TextMeshProUGUI> ("MusicText", setting);
		Add<TextMeshProUGUI> ("InfoTitle", info);
		// Each button's object is named by its key, so "tap likeus" calls BtnTapped("likeus"); the
		// foreach variable is fresh per pass, so each lambda keeps its own key. Only link sits
		// under InfoBG, and the rest under SettingBG.
		foreach (string key in new[] { "likeus", "music", "moregames", "privacy", "contactus", "restore", "rateme", "close", "credits", "link" })
			Btn (key, () => settingScript.BtnTapped (key), key == "link" ? info : setting);
		Btn ("Settings", settingScript.dropDownSettings);
		Btn ("CloseInfo", settingScript.closeDropDownInfo, info);
		// Play has no parent, so no panel can hide it.
		Btn ("Play", settingScript.playBtn, null, 0, -2);
		Add<TitleTween> ("Title", null, 0, 2);
		Add<GameManager> ("GameManager");
		Add<GUIText> ("GUI Text", null, 0, 3);
		Sounds ();
	}

	static void LevelScreenScene ()
	{
		MainAppManager mainAppManager = Add<MainAppManager> ("MainAppManager");
		// Buttons Level0 to Level6, 1.2 apart from x = -3.6 to 3.6; each lambda keeps its own
		// level, so Level3 calls levelBtnPress(3).
		foreach (int level in Enumerable.Range (0, 7))
			Btn ("Level" + level, () => mainAppManager.levelBtnPress (level), null, level * 1.2f - 3.6f, 0);
		// AudioManager reads the AudioSource of its own object in Awake, so both go on one object.
		Add<AudioSource> ("AudioManager").gameObject.AddComponent<AudioManager> ();
	}

	static void SettingScreen ()
	{
		SettingController settingController = Add<SettingController> ("SettingController");
		settingController.titleApp = "Kids Math";
		settingController.GplayBundleId = "com.kidsstudio.kidsmath";
		// The chained assignment gives the controller's field and the local the same object.
		GameObject panel = settingController.settingObj = Obj ("SettingPanel");
		GameObject credits = settingController.creditObj = Obj ("CreditsPanel");
		settingController.musicText = Add<TextMeshProUGUI> ("MusicText", panel).gameObject;
		settingController.vertext = Add<TextMeshProUGUI> ("Version", null, 4, -3.5f);
		Btn ("SettingOpen", () => settingController.BtnTapped ("settingOpen"));
		foreach (string key in new[] { "likeus", "music", "moregames", "privacy", "contactus", "moreApps", "rateme", "closeSettings", "credits" })
			Btn (key, () => settingController.BtnTapped (key), panel);
		Btn ("closeCredits", () => settingController.BtnTapped ("closeCredits"), credits);
		// CreditController lives on the CreditsPanel object; the Back and Website buttons reach it
		// through the captured variable.
		CreditController creditController = credits.AddComponent<CreditController> ();
		Btn ("Back", () => creditController.creditEvent (1), credits);
		Btn ("Website", () => creditController.creditEvent (2), credits);
		ParentGate parentGate = Add<ParentGate> ("ParentGate");
		parentGate.gatePanel = Obj ("ParentGatePanel");
		parentGate.questionText = Add<TextMeshProUGUI> ("GateQuestion", parentGate.gatePanel);
		// Answers sit at x = -2, 0 and 2, and each gets a text beside its Image; list index i
		// matches verdict(i), which ParentGate compares with positionOfAnswer.
		foreach (int i in Enumerable.Range (0, 3))
			parentGate.answers.Add (Btn ("GateAnswer" + (i + 1), () => parentGate.verdict (i), parentGate.gatePanel, i * 2 - 2, -1).AddComponent<TextMeshProUGUI> ());
		Sounds ();
	}

	static void GameScene ()
	{
		GameObject deciderObject = Obj ("GameDecider");
		// All six game scripts share this object, so each can find another with GetComponent, as
		// Subtraction does for Addition and Sizes for GameDecider.
		GameDecider gameDecider = deciderObject.AddComponent<GameDecider> ();
		Addition addition = deciderObject.AddComponent<Addition> ();
		Subtraction subtraction = deciderObject.AddComponent<Subtraction> ();
		Counting counting = deciderObject.AddComponent<Counting> ();
		MissingNumbers missingNumbers = deciderObject.AddComponent<MissingNumbers> ();
		Sizes sizes = deciderObject.AddComponent<Sizes> ();
		Matching matching = deciderObject.AddComponent<Matching> ();
		// GameDecider and Counting share one Gameboard object.
		gameDecider.gameboard = counting.gameboard = Obj ("Gameboard");
		TextMeshProUGUI instruction = Add<TextMeshProUGUI> ("Instruction", null, 0, 3.2f);
		instruction.gameObject.AddComponent<QuestionManager> ();
		// Subtraction gets no instruction of its own and writes through Addition's.
		addition.instruction = counting.instruction = missingNumbers.instruction = sizes.instruction = matching.instruction = instruction;

		// numbers[0] is the sprite for 1, so number n is shown with numberList[n - 1].
		List<Sprite> numbers = Enumerable.Range (1, 9).Select (n => Art ("numbers/" + n)).ToList ();
		List<string> fruits = new List<string> { "apples", "bananas", "oranges", "pears" };
		List<string> shapes = new List<string> { "circle", "square", "triangle", "star", "heart", "diamond" };

		// [0] addition and subtraction: 8 + 8 fruit slots, the sum and four choices.
		GameObject board = Board (gameDecider, "AdditionBoard");
		addition.numberList = numbers;
		addition.fruitsName = fruits;
		// Sprites follow the order of the names, so one index picks both the word and the picture.
		addition.fruitsList = fruits.Select (f => Art ("fruits/" + f)).ToList ();
		for (int i = 0; i < 8; i++) {
			// Two rows of four: for i = 5, column 5 % 4 = 1 gives x = -4.6 + 0.6 = -4.0, and row 5
			// / 4 = 1 gives y = 1.6 - 0.6 = 1.0; the second group starts at x = 1.
			addition.firstFruits.Add (Add<Image> ("First" + (i + 1), board, -4.6f + i % 4 * 0.6f, 1.6f - i / 4 * 0.6f).gameObject);
			addition.secondFruits.Add (Add<Image> ("Second" + (i + 1), board, 1 + i % 4 * 0.6f, 1.6f - i / 4 * 0.6f).gameObject);
		}
		addition.firstNumberObj = Add<Image> ("FirstNumber", board, -3, -0.5f).gameObject;
		addition.operand = Add<Image> ("Operand", board, -1.5f, -0.5f).gameObject;
		addition.secondNumberObj = Add<Image> ("SecondNumber", board, 0, -0.5f).gameObject;
		addition.Answer = Add<Image> ("Answer", board, 1.5f, -0.5f).gameObject;
		// Subtraction reuses this board and swaps only the operand sprite.
		addition.operandImage = Art ("operands/plus");
		subtraction.operandImage = Art ("operands/minus");
		// No listener is set here; the question scripts clear and rewire these buttons each round.
		// The buttons sit at x = -2.7, -0.9, 0.9 and 2.7.
		for (int i = 0; i < 4; i++)
			addition.choices.Add (Btn ("Choice" + (i + 1), null, board, i * 1.8f - 2.7f, -2.5f));

		// [1] counting: seven pigs, each with the number it is counted as.
		board = Board (gameDecider, "CountingBoard");
		counting.numberList = numbers;
		for (int i = 0; i < 7; i++) {
			// Each pig is a button with the pig sprite, and a Count image sits at the same spot;
			// cats and numberObjects share index i.
			counting.cats.Add (Btn ("Pig" + (i + 1), null, board, i * 1.2f - 3.6f, 0));
			counting.cats [i].GetComponent<Image> ().sprite = Art ("animals/pig");
			counting.numberObjects.Add (Add<Image> ("Count" + (i + 1), board, i * 1.2f - 3.6f, 0).gameObject);
		}

		// [2] missing numbers: a run of three and four choices.
		board = Board (gameDecider, "MissingNumbersBoard");
		missingNumbers.numberList = numbers;
		for (int i = 0; i < 3; i++)
			missingNumbers.numberObjects.Add (Add<Image> ("Run" + (i + 1), board, i * 1.5f - 1.5f, 0.5f).gameObject);
		for (int i = 0; i < 4; i++)
			missingNumbers.choices.Add (Btn ("GapChoice" + (i + 1), null, board, i * 1.8f - 2.7f, -2.5f));

		// [3] sizes: the same shape twice.
		board = Board (gameDecider, "SizesBoard");
		sizes.shapesName = shapes;
		sizes.shapesList = shapes.Select (s => Art ("shapes/" + s)).ToList ();
		// Size1 is choices[0] and Size2 is choices[1], the indexes that Sizes compares with
		// positionOfBig.
		sizes.choices.Add (Btn ("Size1", null, board, -2, 0));
		sizes.choices.Add (Btn ("Size2", null, board, 2, 0));

		// [4] matching: the shadow and four shapes to drag onto it.
		board = Board (gameDecider, "MatchingBoard");
		matching.shapesName = shapes;
		// The same list object as Sizes, so both index shapes alike.
		matching.shapesList = sizes.shapesList;
		matching.missingObject = Add<Image> ("Shadow", board, 0, 0.5f).gameObject;
		for (int i = 0; i < 4; i++) {
			GameObject shape = Add<Image> ("Shape" + (i + 1), board, i * 1.8f - 2.7f, -2.5f).gameObject;
			// The collider lets the player drag this shape, and DragMatching is given the Matching
			// to call on release.
			shape.AddComponent<BoxCollider2D> ();
			shape.AddComponent<RectTransform> ().rect = new Rect (1, 1);
			shape.AddComponent<DragMatching> ().matching = matching;
			matching.choicesObjects.Add (shape);
		}

		GameObject questionAudio = Obj ("QuestionAudio");
		questionAudio.AddComponent<AudioSource> ();
		// These scripts share the one AudioSource on this object.
		questionAudio.AddComponent<QuestionAnswerAudio> ();
		questionAudio.AddComponent<AudioQuestions> ();
		Add<AudioSource> ("SoundEffectsAudio").gameObject.AddComponent<SoundEffectsAudio> ();
		Add<AudioSource> ("AudioFx").gameObject.AddComponent<AudioFx> ();
		GameObject character = Obj ("Character", null, -4.5f, -1.5f);
		character.AddComponent<Animator> ();
		character.AddComponent<CharacterController> ().character = character;
		Add<TextMeshPro> ("Score", null, 4.5f, 3.2f).gameObject.AddComponent<ScoreManager> ();
		Add<AdManager> ("AdManager");
		// Home carries GameBtnPressed and a collider but no Button, so tapping it sends
		// OnMouseDown; HomeButton, at the same spot, calls homeBtnPress through its Button.
		GameBtnPressed home = Add<GameBtnPressed> ("Home", null, -4.5f, 3.2f);
		home.gameObject.AddComponent<BoxCollider2D> ();
		Btn ("HomeButton", home.homeBtnPress, null, -4.5f, 3.2f);
		// The camera sits at the origin with its default orthographic size, which the pointer
		// mapping of Player.drag and DragMatching relies on.
		GameObject mainCamera = Obj ("Main Camera");
		mainCamera.AddComponent<Camera> ();
		Add<ScreenScaler> ("Stage").camera = mainCamera;
		Sounds ();
	}

	/// <summary>
	/// The parent only hides its children while it is inactive and does not offset them, so x and y
	/// are world positions; every object starts active at z = 0.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject (name);
		go.parent = parent;
		go.transform.position = new Vector3 (x, y, 0);
		return go;
	}

	static T Add<T> (string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new ()
	{
		return Obj (name, parent, x, y).AddComponent<T> ();
	}

	/// <summary>
	/// An Image with a Button on a fresh object; a null onTap leaves the wiring to the scripts, and
	/// the object is returned so callers can add components.
	/// </summary>
	static GameObject Btn (string name, UnityAction onTap, GameObject parent = null, float x = 0, float y = 0)
	{
		Button button = Add<Image> (name, parent, x, y).gameObject.AddComponent<Button> ();
		if (onTap != null)
			button.onClick.AddListener (onTap);
		return button.gameObject;
	}

	/// <summary>
	/// The order of the Board calls fixes each board's index in objectsOfGame: addition 0, counting
	/// 1, missing numbers 2, sizes 3 and matching 4.
	/// </summary>
	static GameObject Board (GameDecider gameDecider, string name)
	{
		GameObject board = Obj (name);
		gameDecider.objectsOfGame.Add (board);
		return board;
	}

	static Sprite Art (string path)
	{
		return Resources.Load<Sprite> (path);
	}

	/// <summary>The music, playing, and the pop of the buttons.</summary>
	static void Sounds ()
	{
		// The music is marked as playing without calling Play, so no audio line is printed for it.
		Add<AudioSource> ("MusicManager").isPlaying = true;
		Add<AudioSource> ("AudioManager").gameObject.AddComponent<AudioManager> ();
	}
}
