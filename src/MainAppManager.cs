using UnityEngine;

/// <summary>
/// Keeps the level chosen on the level screen for GameDecider: 1 to 6 plays one game, 0 plays them
/// all at random. The level is static, so it outlives the level screen's object.
/// </summary>
public class MainAppManager : MonoBehaviour
{
	private static MainAppManager instance = null;
	private static int level;

	public static MainAppManager Instance
	{
		get
		{
			if (instance == null){
				instance = new GameObject("MainAppManagerObject").AddComponent<MainAppManager>();
			}
			return instance;
		}
	}

	void Awake ()
	{
		instance = this;
	}

	public int getLevel ()
	{
		return level;
	}

	/// <summary>
	/// Used by the level buttons.
	/// </summary>
	public void levelBtnPress (int levelNumber)
	{
		AudioManager.playPopButton ();
		level = levelNumber;
		Application.LoadLevel ("GameScene");
	}
}
