/*
 * Drives the main menu and the survival level select through the static Play harness, checking
 * scene changes, drawn GUI elements, stored prefs and the lines the game writes to the shared
 * output. Each test begins with Play.reset, which clears the player, swaps in a new output writer
 * and registers the scenes. It then loads a scene, taps drawn elements by their text or rect, and
 * advances frames or seconds before asserting. Because all of this state is static and shared, the
 * assembly turns off parallel test runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void ClassicOpensGamePlayWithTheClassicLevel()
	{
		Play.reset();
		UnityPlayer.loadScene("MainMenu");
		// The interstitial line is already written once the menu loads, before any tap.
		Assert.Contains("[ad] interstitial", Play.output.ToString());
		Play.tapGui("[button_classic]");
		// The scene switch is delayed, so the test waits two seconds before checking it.
		UnityPlayer.runSeconds(2);
		Assert.Equal("GamePlay", UnityPlayer.sceneName);
		Assert.True(Level.isLevelClassic());
		Assert.Empty(UnityPlayer.errors);
	}

	[Fact]
	public void SurvivalOpensTheLevelSelect()
	{
		Play.reset();
		UnityPlayer.loadScene("MainMenu");
		Play.tapGui("[button_survival]");
		UnityPlayer.runSeconds(1);
		// One second after the tap the menu is still up; the switch lands in the following second.
		Assert.Equal("MainMenu", UnityPlayer.sceneName);
		UnityPlayer.runSeconds(1);
		Assert.Equal("SurvivalMenu", UnityPlayer.sceneName);
		Assert.Empty(UnityPlayer.errors);
	}

	[Fact]
	public void FacebookLogsInAndOutWithAMessage()
	{
		Play.reset();
		UnityPlayer.loadScene("MainMenu");
		Play.tapGui("[button_fb]");
		UnityPlayer.runFrame();
		Assert.NotNull(Play.gui("Login Successful!"));
		Play.tapGui("[button_fb]");
		UnityPlayer.runFrame();
		Assert.NotNull(Play.gui("Logged out!"));
		// The logout message is gone within 2.5 seconds, so it is drawn only for a limited time.
		UnityPlayer.runSeconds(2.5f);
		Assert.Null(Play.gui("Logged out!"));
	}

	[Fact]
	public void SettingsSlidersStoreTheVolumes()
	{
		Play.reset();
		UnityPlayer.loadScene("MainMenu");
		Play.tapGui("[button_settings]");
		UnityPlayer.runFrame();
		// The settings dialog replaces the menu buttons until OK is tapped.
		Assert.Null(Play.gui("[button_classic]"));
		DrawnElement[] sliders = UnityPlayer.lastDrawList.Where(e => e.kind == "slider").ToArray();
		// Sliders are tapped at a fraction of their width. A tap at 0.3 stores 30, and a tap at
		// 0.505 stores 50, not 51.
		Play.tapRect(sliders[0].rect, 0.3f);
		Play.tapRect(sliders[1].rect, 0.505f);
		Assert.Equal(30, PlayerPrefs.GetInt("bgm_volume", -1));
		Assert.Equal(50, PlayerPrefs.GetInt("se_volume", -1));
		// The first slider's value is shown as a percent label.
		Assert.NotNull(Play.gui("30%"));
		Play.tapGui("[ok_button]");
		UnityPlayer.runFrame();
		Assert.NotNull(Play.gui("[button_classic]"));
	}

	[Theory]
	[InlineData("[rate_now]", true)]
	[InlineData("[rate_later]", false)]
	[InlineData("[rate_never]", true)]
	public void RatePromptAnswersAreKept(string answer, bool never)
	{
		Play.reset();
		// With a highest level of 3 the menu opens on the rate prompt, so the main buttons are not
		// drawn.
		PlayerPrefs.SetInt("highestLevel", 3);
		UnityPlayer.loadScene("MainMenu");
		Assert.Null(Play.gui("[button_classic]"));
		Play.tapGui(answer);
		UnityPlayer.runFrame();
		Assert.Null(Play.gui("[rate_now]"));
		// Both rate_now and rate_never set neverShow to 1, while rate_later leaves it at 0.
		Assert.Equal(never ? 1 : 0, PlayerPrefs.GetInt("neverShow", 0));
		// Only rate_now writes the store URL line to the output.
		Assert.Equal(answer == "[rate_now]", Play.output.ToString().Contains("[url] market://details?id="));
		// Asked again later: not before a day has passed.
		UnityPlayer.loadScene("MainMenu");
		Assert.Null(Play.gui("[rate_now]"));
	}

	[Fact]
	public void EscapeQuits()
	{
		Play.reset();
		UnityPlayer.loadScene("MainMenu");
		UnityPlayer.key(KeyCode.Escape);
		UnityPlayer.runFrame();
		Assert.True(UnityPlayer.quitRequested);
		Assert.Contains("[quit]", Play.output.ToString());
	}
}

public class LevelSelectTests
{
	private static string[] tiles()
	{
		// Keeps on-screen buttons narrower than 21% of the screen width whose top lies between 10%
		// and 70% of its height. This drops the arrows, the back button and the tiles of pages
		// scrolled off screen, and returns the tile texts.
		return UnityPlayer.lastDrawList.Where(e => e.kind == "button" && e.rect.x >= 0 && e.rect.x < Screen.width && e.rect.width < Screen.width * 0.21f
			&& e.rect.y > Screen.height * 0.1f && e.rect.y < Screen.height * 0.7f).Select(e => e.text).ToArray();
	}

	[Fact]
	public void TilesAreLockedPastTheNextLevelAndShowMedals()
	{
		Play.reset();
		// A highest level of 2 unlocks levels 1 to 3. The three stored scores put all three small
		// badges on screen.
		PlayerPrefs.SetInt("highestLevel", 2);
		PlayerPrefs.SetInt("scoreForLevel1", 4);
		PlayerPrefs.SetInt("scoreForLevel2", 3);
		PlayerPrefs.SetInt("scoreForLevel3", 2);
		UnityPlayer.loadScene("SurvivalMenu");
		Assert.Contains("[ad] banner YOUR_ADMOB_BANNER_AD_UNIT_ID loaded", Play.output.ToString());
		// 3 unlocked titles plus 9 locked tiles fill a 12-tile page.
		Assert.Equal(3, tiles().Count(t => t == "[level_title]"));
		Assert.Equal(9, tiles().Count(t => t == "[locked_tile]"));
		foreach (string medal in new[] { "[badge_gold_small]", "[badge_silver_small]", "[badge_bronze_small]" }) Assert.NotNull(Play.gui(medal));

		Play.tapGui("[right_arrow]");
		UnityPlayer.runSeconds(0.5f);
		// Levels 13 to 24 are all past the unlocked range, so all 12 tiles are locked.
		Assert.Equal(12, tiles().Count(t => t == "[locked_tile]"));
		Assert.NotNull(Play.gui("[left_arrow]"));
		// The third page, levels 25 to 36, is the last.
		Play.tapGui("[right_arrow]");
		UnityPlayer.runSeconds(0.5f);
		Assert.Equal(12, tiles().Count(t => t == "[locked_tile]"));
		Assert.Null(Play.gui("[right_arrow]"));
	}

	[Fact]
	public void ATappedTileStartsItsLevelAndALockedOneDoesNot()
	{
		Play.reset();
		PlayerPrefs.SetInt("highestLevel", 2);
		UnityPlayer.loadScene("SurvivalMenu");
		// Tiles run left to right, top row first: level 4 is the last of the top row, level 3 the one before it.
		DrawnElement[] row = UnityPlayer.lastDrawList.Where(e => e.kind == "button" && e.rect.y == Screen.height * 0.2f && e.rect.x >= 0 && e.rect.x < Screen.width).ToArray();
		// row[3] is level 4, which is locked, so the scene stays put even after 2.5 seconds.
		Play.tapRect(row[3].rect, 0.5f);
		UnityPlayer.runSeconds(2.5f);
		Assert.Equal("SurvivalMenu", UnityPlayer.sceneName);
		Play.tapRect(row[2].rect, 0.5f);
		UnityPlayer.runSeconds(2.5f);
		Assert.Equal("GamePlay", UnityPlayer.sceneName);
		// row[2] is level 3, the last unlocked one, and it becomes the current level.
		Assert.Equal(3, Level.getLevel());
		// Leaving the level select writes the banner's destroyed line.
		Assert.Contains("[ad] banner YOUR_ADMOB_BANNER_AD_UNIT_ID destroyed", Play.output.ToString());
	}

	[Fact]
	public void BackAndEscapeReturnToTheMainMenu()
	{
		Play.reset();
		UnityPlayer.loadScene("SurvivalMenu");
		Play.tapGui("[back_button]");
		UnityPlayer.runFrame();
		Assert.Equal("MainMenu", UnityPlayer.sceneName);
		UnityPlayer.loadScene("SurvivalMenu");
		// Escape takes the same path back as the back button.
		UnityPlayer.key(KeyCode.Escape);
		UnityPlayer.runFrame();
		Assert.Equal("MainMenu", UnityPlayer.sceneName);
	}
}
