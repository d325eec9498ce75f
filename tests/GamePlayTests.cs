using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	// Level four opens with two empty seconds, so only the test's own bubbles are in play.
	private const int QUIET_LEVEL = 4;

	private static StatusBar statusBar { get { return Play.one<StatusBar>(); } }

	[Fact]
	public void NothingMovesBeforeStartThenTheLevelMusicPlays()
	{
		Play.reset();
		Level.setLevel(1);
		UnityPlayer.loadScene("GamePlay");
		UnityPlayer.runSeconds(1);
		Assert.True(InGameMenuFactory.isPause);
		Assert.Equal(30f, statusBar.getCurrentTimeLeft());
		Assert.Null(Play.gui("[Pause]"));
		Assert.DoesNotContain("[audio] loop ingame_0", Play.output.ToString());
		Play.tapGui("Start");
		UnityPlayer.runSeconds(1);
		Assert.Equal(1, PlayerPrefs.GetInt("pref_first_game_load_tutorial", 0));
		Assert.Contains("[audio] loop ingame_0", Play.output.ToString());
		Assert.True(statusBar.getCurrentTimeLeft() < 29.1f);
		Assert.NotNull(Play.gui("[Pause]"));
		Assert.Empty(UnityPlayer.errors);
	}

	[Fact]
	public void ATappedBubbleScoresAndAddsToTheCombo()
	{
		Play.startLevel(QUIET_LEVEL);
		BaseFactory baseFactory = Play.quiet();
		GameObject bubble = Play.onScreen(baseFactory.columnFactories[1].createSimpleObject(0), 0);
		Play.tap(bubble);
		Assert.Equal("pop", Play.lastTrigger(bubble));
		Assert.Equal(1, statusBar.score.getNumberOfBubblePopped());
		Assert.Equal(1, baseFactory.comboScore.combo);
		Assert.Null(bubble.GetComponent<BoxCollider>());
		Assert.Contains("[audio] play bubble_pop", Play.output.ToString());
	}

	[Fact]
	public void AMissedBubbleCostsALifeAndTheCombo()
	{
		Play.startLevel(QUIET_LEVEL);
		BaseFactory baseFactory = Play.quiet();
		baseFactory.comboScore.combo = 7;
		Play.onScreen(baseFactory.columnFactories[0].createSimpleObject(0), ScreenUtil.getScreenBottomInWorldCoordinate() * 1.2f + 0.01f);
		UnityPlayer.runSeconds(0.5f);
		Assert.Equal(3, statusBar.lifeKeeper.getLivesLeft());
		Assert.Equal(0, baseFactory.comboScore.combo);
		Assert.NotNull(Play.gui("[hp_3]"));
	}

	[Fact]
	public void ASplitBubbleSplitsIntoTwoThatPopOneByOne()
	{
		Play.startLevel(QUIET_LEVEL);
		BaseFactory baseFactory = Play.quiet();
		GameObject bubble = Play.onScreen(baseFactory.columnFactories[2].createSplitObject(0, true), 0);
		Play.tap(bubble);
		Assert.Equal(1, statusBar.score.getNumberOfBubblePopped());
		UnityPlayer.runSeconds(1);
		SplitBubbleTapAction[] halves = Play.all<SplitBubbleTapAction>();
		Assert.Equal(2, halves.Length);
		foreach (SplitBubbleTapAction half in halves) {
			Assert.NotNull(half.GetComponent<BoxCollider>());
			Play.tap(half.gameObject);
		}
		Assert.Equal(3, statusBar.score.getNumberOfBubblePopped());
		Assert.All(halves, half => Assert.Null(half.GetComponent<BoxCollider>()));
	}

	[Fact]
	public void AMultiTapBubblePopsALayerATap()
	{
		Play.startLevel(QUIET_LEVEL);
		BaseFactory baseFactory = Play.quiet();
		GameObject bubble = Play.onScreen(baseFactory.columnFactories[1].createMultiTapObject(0, 3), 0);
		Play.tap(bubble);
		Play.tap(bubble);
		Assert.NotNull(bubble.GetComponent<BoxCollider>());
		Play.tap(bubble);
		Assert.Null(bubble.GetComponent<BoxCollider>());
		Assert.Equal(3, statusBar.score.getNumberOfBubblePopped());
		Assert.Equal(0, bubble.GetComponent<ObjectMultiTapAction>().bubbleLayer);
	}

	[Fact]
	public void ALongBubblePopsSegmentBySegmentUnderASwipe()
	{
		Play.startLevel(QUIET_LEVEL);
		BaseFactory baseFactory = Play.quiet();
		GameObject container = baseFactory.columnFactories[3].createLongSwipeObjectV2(0, 3).getGameObject();
		UnityPlayer.runFrame();
		Play.onScreen(container.GetComponent<LongObjectSwipeContainerV2>(), 2);
		float x = Screen.width * 7 / 8f;
		float h = ScreenUtil.getDefaultObjectHeightInWorldCoordinate();
		UnityPlayer.touchBegin(x, Camera.main.WorldToScreenPoint(new Vector3(0, container.transform.position.y - h, 0)).y);
		UnityPlayer.runFrame();
		// The finger held on the lower part of the middle segment, then on the top one.
		foreach (float below in new[] { h * 0.85f, -0.2f }) {
			UnityPlayer.touchMove(x, Camera.main.WorldToScreenPoint(new Vector3(0, container.transform.position.y - below, 0)).y);
			UnityPlayer.runFrame();
		}
		Assert.Equal(3, baseFactory.comboScore.combo);
		UnityPlayer.touchEnd(x, Camera.main.WorldToScreenPoint(new Vector3(0, container.transform.position.y + 0.2f, 0)).y);
		UnityPlayer.runFrame();
		Animator[] segments = Play.all<Animator>().Where(a => a.transform.parent == container.transform).ToArray();
		Assert.Equal(3, segments.Length);
		Assert.All(segments, segment => Assert.Equal("pop", segment.triggers.Last()));
		Assert.Equal(3, baseFactory.comboScore.combo);
	}

	[Fact]
	public void ATappedBombCostsOneLifeOnce()
	{
		Play.startLevel(QUIET_LEVEL);
		Play.quiet().comboScore.combo = 5;
		Play.one<BombFactory>().createBombObjects();
		UnityPlayer.runSeconds(1.5f);
		GameObject bomb = Play.one<ObjectBombTapAction>().gameObject;
		Play.tap(bomb);
		Play.tap(bomb);
		Assert.Equal("explode", Play.lastTrigger(bomb));
		Assert.Equal(3, statusBar.lifeKeeper.getLivesLeft());
		Assert.Equal(0, Play.one<BaseFactory>().comboScore.combo);
		Assert.NotNull(Play.gui("[hp_3]"));
	}

	[Fact]
	public void BombsAndItemsAppearAtTheirRates()
	{
		Play.startLevel(QUIET_LEVEL);
		BaseFactory baseFactory = Play.quiet();
		new BombFrenzyDelegate(baseFactory).onSpecialEffectTap();
		baseFactory.specialEffectRate = 1;
		bool bombs = false;
		for (int frame = 0; frame < 630; frame++) {
			UnityPlayer.runFrame();
			bombs |= Play.all<ObjectBombTapAction>().Length > 0;
		}
		Assert.True(bombs);
		Assert.NotEmpty(Play.all<SpecialEffectBase>());
		Assert.Equal(1000, baseFactory.bombRate);

		// The normal draw can make each of the six kinds, one per bucket.
		SpecialEffectFactory factory = Play.one<SpecialEffectFactory>();
		System.Type[] kinds = { typeof(DecreaseSpeedDelegate), typeof(IncreaseLifeDelegate), typeof(IncreaseSpeedDelegate),
			typeof(BombFrenzyDelegate), typeof(InstantPopDelegate), typeof(BubbleFrenzyDelegate) };
		for (int bucket = 0; bucket < 6; bucket++) {
			factory.probabilityArray = Enumerable.Range(0, 6).Select(i => i < bucket ? -1f : 2f).ToArray();
			factory.createSpecialEffectObjects();
			Assert.IsType(kinds[bucket], Play.all<SpecialEffectBase>().Last().spDelegate);
		}
	}

	[Fact]
	public void ATappedItemGoesToTheSlotAndTheSlotOrAShakeUsesIt()
	{
		Play.startLevel(QUIET_LEVEL);
		BaseFactory baseFactory = Play.quiet();
		Play.one<SpecialEffectFactory>().createSpecialEffectObject(ISpecialEffectDelegate.DECREASE_SPEED_DELEGATE);
		UnityPlayer.runSeconds(2.5f);
		Play.tap(Play.one<SpecialEffectBase>().gameObject);
		UnityPlayer.runFrame();
		Assert.Empty(Play.all<SpecialEffectBase>());
		Play.tapGui("[slow_down_icon]");
		UnityPlayer.runFrame();
		Assert.Equal(0.5f, baseFactory.velocityMutiplier);
		Assert.Equal("slow_down", Play.lastTrigger(UnityPlayer.objects.First(g => g.name == "snowSpecialEffect")));
		Assert.Null(Play.gui("[slow_down_icon]"));

		statusBar.handleSpecialEffectDelegate(new InstantPopDelegate(baseFactory));
		UnityPlayer.runFrame();
		Assert.NotNull(Play.gui("[instant_pop]"));
		UnityPlayer.shake();
		UnityPlayer.runFrame();
		Assert.Equal("pop", Play.lastTrigger(UnityPlayer.objects.First(g => g.name == "instantPopSpecialEffect")));
		Assert.Null(Play.gui("[instant_pop]"));
	}

	[Fact]
	public void EachItemDoesWhatItsDelegateSays()
	{
		Play.startLevel(QUIET_LEVEL);
		BaseFactory baseFactory = Play.quiet();
		ColumnFactory column = baseFactory.columnFactories[0];
		GameObject bubble = Play.onScreen(column.createSimpleObject(0), 2);

		new IncreaseSpeedDelegate(baseFactory).onSpecialEffectTap();
		Assert.Equal(-1.2f, column.getVelocity(), 3);
		UnityPlayer.runSeconds(5.1f);
		Assert.Equal(-0.6f, column.getVelocity(), 3);

		statusBar.lifeKeeper.loseLife();
		statusBar.handleSpecialEffectDelegate(new IncreaseLifeDelegate(baseFactory));
		Assert.Equal(4, statusBar.lifeKeeper.getLivesLeft());

		// The bubbles pop half a second before the effect's clip ends.
		UnityPlayer.objects.First(g => g.name == "instantPopSpecialEffect").GetComponent<Animator>().runtimeAnimatorController =
			new RuntimeAnimatorController { clip = new AnimationClip { length = 2f } };
		new InstantPopDelegate(baseFactory).onSpecialEffectTap();
		UnityPlayer.runSeconds(1.4f);
		Assert.True(InGameMenuFactory.isPause);
		UnityPlayer.runSeconds(0.2f);
		Assert.False(InGameMenuFactory.isPause);
		Assert.Equal("pop", Play.lastTrigger(bubble));
		Assert.Contains("[audio] play instant_pop", Play.output.ToString());

		new BubbleFrenzyDelegate(baseFactory).onSpecialEffectTap();
		Assert.All(baseFactory.columnFactories, c => Assert.Equal(-0.7f, c.columnVelocity, 3));
	}

	[Fact]
	public void TheComboThresholdGivesAGoodItem()
	{
		Play.startLevel(15);
		BaseFactory baseFactory = Play.quiet();
		baseFactory.comboScore.combo = 98;
		Play.tap(Play.onScreen(baseFactory.columnFactories[0].createSimpleObject(0), 0));
		Assert.Empty(Play.all<SpecialEffectBase>());
		Play.tap(Play.onScreen(baseFactory.columnFactories[1].createSimpleObject(0), 0));
		SpecialEffectBase item = Play.one<SpecialEffectBase>();
		Assert.True(item.spDelegate is DecreaseSpeedDelegate || item.spDelegate is IncreaseLifeDelegate || item.spDelegate is InstantPopDelegate);
	}

	[Fact]
	public void PauseFreezesAndResumeGoesOn()
	{
		Play.startLevel(QUIET_LEVEL);
		GameObject bubble = Play.onScreen(Play.quiet().columnFactories[0].createSimpleObject(0), 2);
		Play.tapGui("[Pause]");
		float y = bubble.transform.position.y, time = statusBar.getCurrentTimeLeft();
		UnityPlayer.runSeconds(1);
		Assert.Equal(y, bubble.transform.position.y);
		Assert.Equal(time, statusBar.getCurrentTimeLeft());
		Play.tapGui("Resume");
		UnityPlayer.runSeconds(1);
		Assert.True(bubble.transform.position.y < y);
		Assert.True(statusBar.getCurrentTimeLeft() < time);
		Play.tapGui("[Pause]");
		Play.tapGui("Main Menu");
		UnityPlayer.runFrame();
		Assert.Equal("MainMenu", UnityPlayer.sceneName);
	}

	[Fact]
	public void TheTimersEndGivesTheRewardAndSavesProgress()
	{
		Play.startLevel(1);
		Play.quiet();
		PlayerPrefs.SetInt("coin", 5);
		statusBar.setTimeForLevel(1);
		UnityPlayer.runSeconds(2.1f);
		Assert.True(Play.one<BaseFactory>().gameOver);
		// 4 lives: 10 each, 50 for a new highest level, 20 for each life above the old best of 0.
		Assert.Equal(170, PlayerPrefs.GetInt("lastest_reward", 0));
		Assert.Equal(175, PlayerPrefs.GetInt("coin", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("highestLevel", 0));
		Assert.Equal(4, PlayerPrefs.GetInt("scoreForLevel1", 0));
		Assert.NotNull(Play.gui("Reward: 170"));
		Assert.Contains("[ad] interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", Play.output.ToString());
		Play.tapGui("OK");
		UnityPlayer.runFrame();
		Assert.Equal("SurvivalMenu", UnityPlayer.sceneName);
	}

	[Fact]
	public void TheLastLifeEndsTheGameWithoutProgress()
	{
		Play.startLevel(3);
		BaseFactory baseFactory = Play.quiet();
		for (int i = 0; i < 4; i++) baseFactory.loseLife();
		UnityPlayer.runFrame();
		Assert.True(baseFactory.gameOver);
		Assert.Equal(0, PlayerPrefs.GetInt("highestLevel", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("lastest_reward", -1));
		Assert.NotNull(Play.gui("Reward: 0"));
		Assert.Empty(Play.all<ObjectTapAction>());
	}

	[Fact]
	public void ClassicIsEndlessAndKeepsTheHighScore()
	{
		Play.startLevel(99999);
		BaseFactory baseFactory = Play.quiet();
		float time = statusBar.getCurrentTimeLeft();
		UnityPlayer.runSeconds(2);
		Assert.Equal(time, statusBar.getCurrentTimeLeft());
		for (int i = 0; i < 2; i++) Play.tap(Play.onScreen(baseFactory.columnFactories[i].createSimpleObject(0), 0));
		Assert.NotNull(Play.gui("Score: 2"));
		Assert.NotNull(Play.gui("Highscore: 2"));
		for (int i = statusBar.lifeKeeper.getLivesLeft(); i > 0; i--) baseFactory.loseLife();
		Assert.Equal(2, PlayerPrefs.GetInt("highscore_bubble_poped", 0));
		UnityPlayer.runFrame();
		Play.tapGui("OK");
		UnityPlayer.runFrame();
		Assert.Equal("MainMenu", UnityPlayer.sceneName);

		// A better run left through the pause menu keeps its best too.
		UnityPlayer.loadScene("GamePlay");
		Play.tapGui("Start");
		baseFactory = Play.quiet();
		for (int i = 0; i < 3; i++) Play.tap(Play.onScreen(baseFactory.columnFactories[i].createSimpleObject(0), 0));
		Play.tapGui("[Pause]");
		Play.tapGui("Main Menu");
		Assert.Equal(3, PlayerPrefs.GetInt("highscore_bubble_poped", 0));
	}
}
