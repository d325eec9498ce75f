using UnityEngine;

/// <summary>
/// In-game menus on the StatusBar object: the Start button before play, the pause menu, and the
/// reward panel once the game is over.
/// </summary>
public class InGameMenuFactory : MonoBehaviour {

	/// <summary>
	/// While true, bubbles, bombs, items and the timer stand still.
	/// </summary>
	public static bool isPause = false;
	public static bool showPauseMenu = false;

	/// <summary>
	/// True until the player taps Start; until then nothing moves and the status bar stays hidden.
	/// </summary>
	public bool isWantStartGame = true;

	private BaseFactory baseFactory;
	private int rewardCount = 0;

	// Use this for initialization
	void Start () {
		baseFactory = GameObject.FindGameObjectWithTag("BaseFactory").GetComponent<BaseFactory>();
		isPause = isWantStartGame;
	}

	// Update is called once per frame
	void Update () {
		// BaseFactory clears the pause when it starts, so it is held here until Start is tapped.
		if (isWantStartGame) {
			isPause = true;
		}
	}

	public void pause() {
		isPause = true;
		showPauseMenu = true;
	}

	/// <summary>
	/// Called at game over with the coins just earned.
	/// </summary>
	public void setRewardCount(int count) {
		rewardCount = count;
		AdMob.showBanner();
	}

	void OnGUI () {
		float buttonWidth = Screen.width * 0.5f;
		float buttonHeight = Screen.height * 0.08f;
		float x = (Screen.width - buttonWidth) / 2;

		if (isWantStartGame) {
			if (GUI.Button(new Rect(x, Screen.height * 0.45f, buttonWidth, buttonHeight), "Start")) {
				isWantStartGame = false;
				PlayerPrefs.SetInt("pref_first_game_load_tutorial", 1);
				isPause = false;
				baseFactory.playBGM();
			}
		} else if (baseFactory.gameOver) {
			GUI.Label(new Rect(x, Screen.height * 0.35f, buttonWidth, buttonHeight), "Reward: " + rewardCount);
			if (GUI.Button(new Rect(x, Screen.height * 0.45f, buttonWidth, buttonHeight), "OK")) {
				// Classic play came from the main menu, a survival level from the level select.
				Application.LoadLevel(Level.isLevelClassic() ? "MainMenu" : "SurvivalMenu");
			}
		} else if (showPauseMenu) {
			if (GUI.Button(new Rect(x, Screen.height * 0.4f, buttonWidth, buttonHeight), "Resume")) {
				isPause = false;
				showPauseMenu = false;
			}
			if (GUI.Button(new Rect(x, Screen.height * 0.5f, buttonWidth, buttonHeight), "Main Menu")) {
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
