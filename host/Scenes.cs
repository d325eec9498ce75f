// The engine's scene files, written as code: the objects, tags and components that each of the
// three scenes holds when it loads.
using UnityEngine;

public static class Scenes
{
	public static void register()
	{
		// Each scene's builder is passed here, not called; Program calls register before
		// loadScene("MainMenu"), so the scene names must match these strings exactly.
		UnityPlayer.registerScene("MainMenu", mainMenu);
		UnityPlayer.registerScene("SurvivalMenu", survivalMenu);
		UnityPlayer.registerScene("GamePlay", gamePlay);
	}

	private static GameObject create(string name, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	/// <summary>Every scene has the main camera and a background stretched over the screen.</summary>
	private static void cameraAndBackground()
	{
		// Camera.main finds the camera by the MainCamera tag, so Look and the touch hit test
		// depend on this tag; without it Camera.main is null.
		create("Main Camera", "MainCamera").AddComponent<Camera>();
		GameObject background = create("Background", "Untagged");
		background.AddComponent<SpriteRenderer>().sprite = Resources.Load("Images/background", typeof(Sprite)) as Sprite;
		// The camera sits at z -10, so z 10 puts the background farther away than any object with
		// a lower z; the touch hit test treats lower z as in front.
		background.transform.position = new Vector3(0, 0, 10);
		background.AddComponent<ResizeBackgroundToScreen>();
	}

	private static void mainMenu()
	{
		cameraAndBackground();
		create("MainMenu", "Untagged").AddComponent<MainMenuButtonFactory>();
		create("Feedback", "Feedback").AddComponent<FeedbackDisplay>();
	}

	private static void survivalMenu()
	{
		cameraAndBackground();
		create("SurvivalMenu", "Untagged").AddComponent<SurvivalMenuUI>();
	}

	private static void gamePlay()
	{
		cameraAndBackground();
		// InGameMenuFactory.Start looks up this object by the BaseFactory tag, so the tag and
		// object must both exist in GamePlay.
		create("BaseFactory", "BaseFactory").AddComponent<BaseFactory>();
		GameObject statusBar = create("StatusBar", "StatusBar");
		statusBar.AddComponent<StatusBar>();
		statusBar.AddComponent<InGameMenuFactory>();
		statusBar.AddComponent<ShakeDetector>();
		create("ComboBox", "ComboBox").AddComponent<ComboScore>();
		GameObject pauseBackground = create("PauseBG", "Untagged");
		pauseBackground.AddComponent<SpriteRenderer>().sprite = Resources.Load("Images/background", typeof(Sprite)) as Sprite;
		pauseBackground.AddComponent<PauseBG>();
	}
}
