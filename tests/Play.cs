// Drives the game as the host does: the host's scenes, the engine stand-in's frames and touches.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static StringWriter output;

	/// <summary>A fresh player with empty prefs and no scene yet.</summary>
	public static void reset()
	{
		UnityPlayer.reset();
		UnityPlayer.output = output = new StringWriter();
		Scenes.register();
		Level.setLevel(0);
	}

	/// <summary>Opens the level from a fresh player and taps its Start button.</summary>
	public static void startLevel(int level)
	{
		reset();
		Level.setLevel(level);
		UnityPlayer.loadScene("GamePlay");
		tapGui("Start");
	}

	/// <summary>No random bombs or items from here on, so that a test's touches land where it aims.</summary>
	public static BaseFactory quiet()
	{
		BaseFactory baseFactory = one<BaseFactory>();
		baseFactory.bombDuration = float.MaxValue;
		baseFactory.bombRate = baseFactory.specialEffectRate = int.MaxValue;
		return baseFactory;
	}

	public static DrawnElement gui(string text) { return UnityPlayer.lastDrawList.FirstOrDefault(e => e.text == text); }

	public static void tapGui(string text)
	{
		DrawnElement e = gui(text);
		Assert.True(e != null, "no GUI element shows " + text);
		tapRect(e.rect, 0.5f);
	}

	/// <summary>Taps inside a GUI rect, at that fraction of its width.</summary>
	public static void tapRect(Rect rect, float across)
	{
		UnityPlayer.tap(rect.x + rect.width * across, Screen.height - rect.y - rect.height / 2);
		UnityPlayer.runFrame();
	}

	public static void tap(GameObject go)
	{
		Vector3 at = Camera.main.WorldToScreenPoint(go.transform.position);
		UnityPlayer.tap(at.x, at.y);
		UnityPlayer.runFrame();
	}

	/// <summary>Puts an object on screen at world height y, in its own column.</summary>
	public static GameObject onScreen(ITapPatternHelper bubble, float y)
	{
		GameObject go = bubble.getGameObject();
		go.transform.position = new Vector3(go.transform.position.x, y, go.transform.position.z);
		UnityPlayer.runFrame();
		return go;
	}

	public static T[] all<T>() where T : class
	{
		return UnityPlayer.objects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	public static T one<T>() where T : class { return all<T>().Single(); }

	public static string lastTrigger(GameObject go) { return go.GetComponent<Animator>().triggers.LastOrDefault(); }
}
