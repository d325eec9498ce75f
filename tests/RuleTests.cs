/*
 * Checks game rules both inside a running level and on objects built directly. Level tests start a
 * level with Play.startLevel and silence random bombs and items with Play.quiet. They then move
 * the status bar clock or call a level's trigger methods, and count the components that appear
 * among the player's objects. Pure tests build Options, Lives, Score, patterns and FuncUtil inputs
 * and compare the results with worked values. PatternRuleTests runs each pattern for thirty
 * frames, then names the kind of bubble found under each column.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class SurvivalLevelTests
{
	[Fact]
	public void TheLevelClockDrivesBlackoutsAndTimedItems()
	{
		// Level 15 has both blackout windows and a timed item, so a single level covers both
		// clocks.
		Play.startLevel(15);
		Play.quiet();
		StatusBar statusBar = Play.one<StatusBar>();
		// The blackout effect is a scene object found by its name, and its animator triggers are
		// read back.
		GameObject blackout = UnityPlayer.objects.First(g => g.name == "blackOutSpecialEffect");
		UnityPlayer.runSeconds(0.1f);
		// At the start of the level, with sixty seconds left, no blackout has been triggered.
		Assert.Null(Play.lastTrigger(blackout));
		// Blackouts go by the time left, timed items by the time played (sixty seconds less the time left).
		statusBar.setTimeForLevel(40);
		// With 40 seconds left (20 played), the blackout starts but no timed item has appeared
		// yet.
		UnityPlayer.runFrame();
		Assert.Equal("start", Play.lastTrigger(blackout));
		Assert.Empty(Play.all<SpecialEffectBase>());
		// With 25 seconds left (35 played), the blackout has finished and the level's instant pop
		// item is present.
		statusBar.setTimeForLevel(25);
		UnityPlayer.runSeconds(0.5f);
		Assert.Equal("finish", Play.lastTrigger(blackout));
		Assert.IsType<InstantPopDelegate>(Play.one<SpecialEffectBase>().spDelegate);
	}
}

public class LevelRuleTests
{
	/// <summary>
	/// A LevelOne whose blackout bounds, bomb times and single instant item, at time 1, are set by
	/// each test.
	/// </summary>
	private class TestLevel : LevelOne
	{
		public TestLevel(float[] blackOut, float[] bombs, string instantItem)
		{
			blackOutRange = blackOut;
			// Null bombs stay null rather than becoming an empty list.
			bombBubbleRange = bombs == null ? null : new ArrayList(bombs);
			specialEffectInstantTriggerRange = new ArrayList { new SpecialEffectWrapper(1f, instantItem) };
		}
	}

	[Fact]
	public void BlackoutWindowsHaveOpenBoundsAndNeedPairs()
	{
		Level level = new LevelFifteen();
		// LevelFifteen shows a blackout at 10 and 40 but not at 0, 20, 25 or 50.
		Assert.Equal(new[] { false, true, false, false, true, false }, new[] { 0f, 10f, 20f, 25f, 40f, 50f }.Select(level.shouldShowBlackOut));
		// The fast variant returns false at 10, even though the plain check is true there.
		Assert.False(level.shouldShowBlackOutFast(10f));
		// Three bounds make no complete pair, so 10 falls in no window.
		Assert.False(new TestLevel(new[] { 0f, 20f, 30f }, null, "").shouldShowBlackOut(10f));
	}

	[Fact]
	public void WavesComeInOrderAndWrapAround()
	{
		Level level = new LevelOne();
		// The third wave's speed repeats the first's, so LevelOne's waves wrap around.
		string[] speeds = Enumerable.Range(0, 3).Select(i => level.getNextParentWrapper().getPatternOptions().getVal(CPK.COL_SPEED, "")).ToArray();
		Assert.Equal(new[] { "0.6", "0.8", "0.6" }, speeds);
	}

	[Fact]
	public void TimedBombsAndItemsFireOnce()
	{
		Play.startLevel(4);
		Play.quiet();
		StatusBar statusBar = Play.one<StatusBar>();
		TestLevel level = new TestLevel(null, new[] { 1f, 2f }, ISpecialEffectDelegate.ADD_LIFE_DELEGATE);
		BombFactory bombs = Play.one<BombFactory>();
		// Asking twice at 1.5 fires the bomb due at 1 only once; time 3 then passes the bomb due
		// at 2.
		level.shouldTriggerBomb(1.5f, bombs);
		level.shouldTriggerBomb(1.5f, bombs);
		Assert.Single(Play.all<ObjectBombTapAction>());
		level.shouldTriggerBomb(3f, bombs);
		Assert.Equal(2, Play.all<ObjectBombTapAction>().Length);

		Level fifteen = new LevelFifteen();
		// LevelFifteen's item fires at 31 and is not made again at 32.
		fifteen.shouldTriggerSpecialEffect(31f, Play.one<SpecialEffectFactory>());
		fifteen.shouldTriggerSpecialEffect(32f, Play.one<SpecialEffectFactory>());
		Assert.Single(Play.all<SpecialEffectBase>());

		// Lives start full at 4. After one loss, the add-life item due at 1 restores it when
		// triggered at 2. The second loss is not restored at 3, because the item has already
		// fired.
		statusBar.lifeKeeper.loseLife();
		level.shouldTriggerSpecialEffect(2f, Play.one<SpecialEffectFactory>());
		Assert.Equal(4, statusBar.lifeKeeper.getLivesLeft());
		statusBar.lifeKeeper.loseLife();
		level.shouldTriggerSpecialEffect(3f, Play.one<SpecialEffectFactory>());
		Assert.Equal(3, statusBar.lifeKeeper.getLivesLeft());
	}

	[Fact]
	public void SpeedsReadTheSameInACommaLocale()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German formatting uses a comma decimal separator, so speeds like "0.6" must still parse
		// as six tenths.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			Level classic = new LevelClassic();
			for (int wave = 0; wave < 43; wave++) {
				// Each of 43 classic waves must give every column a downward speed between -3 and
				// -0.5.
				IPatternDelegate pattern = new RandomSimplePattern(null, new ColumnFactory[4], classic.getNextParentWrapper().getPatternOptions());
				Assert.All(Enumerable.Range(0, 4).Select(pattern.getSpeedAt), speed => Assert.InRange(speed, -3f, -0.5f));
			}
			Assert.Equal(new[] { 0.5f, 1f }, FuncUtil.parseStringToFloatByColumnSize("0.5:1", 2));
		} finally {
			// The culture is restored even if an assertion throws, so later tests see the original
			// one.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void OptionsReadOnlyTheTypeTheyWereSetWith()
	{
		// Each value can be read back only through the getter of the type it was stored with; any
		// other getter returns the default.
		Options options = new Options().setKeyValPair("i", 3).setKeyValPair("f", 2.5f).setKeyValPair("s", "x");
		Assert.Equal(3, options.getValInt("i", -1));
		Assert.Equal(-1f, options.getValFloat("i", -1f));
		Assert.Equal(2.5f, options.getValFloat("f", -1f));
		Assert.Equal(-1, options.getValInt("f", -1));
		Assert.Equal("d", options.getVal("f", "d"));
		Assert.Equal("x", options.getVal("s", "d"));
		Assert.Equal("d", options.getVal("missing", "d"));
	}
}

public class ScoreAndLifeRuleTests
{
	[Theory]
	[InlineData("0.5", new[] { -0.5f, -0.5f, -0.5f, -0.5f })]
	[InlineData("1:-2:3:0.5", new[] { -1f, -2f, -3f, -0.5f })]
	[InlineData("1:2", new[] { -0.6f, -0.6f, -0.6f, -0.6f })]
	[InlineData(null, new[] { -0.6f, -0.6f, -0.6f, -0.6f })]
	public void ColumnSpeedTakesOneOrFourValuesAlwaysDownward(string speeds, float[] expected)
	{
		Options options = new Options();
		if (speeds != null) options.setKeyValPair(CPK.COL_SPEED, speeds);
		IPatternDelegate pattern = new RandomSimplePattern(null, new ColumnFactory[4], options);
		Assert.Equal(expected, Enumerable.Range(0, 4).Select(pattern.getSpeedAt));
	}

	[Theory]
	[InlineData(4f, -2f)]
	[InlineData(2f, -1.2f)]
	[InlineData(0.25f, -0.3f)]
	[InlineData(0.75f, -0.45f)]
	[InlineData(0f, -0.6f)]
	public void ColumnVelocityIsCappedBothWays(float multiplier, float expected)
	{
		Play.startLevel(4);
		BaseFactory baseFactory = Play.quiet();
		baseFactory.velocityMutiplier = multiplier;
		Assert.Equal(expected, baseFactory.columnFactories[0].getVelocity(), 3);
	}

	[Fact]
	public void TheScoreMultiplierIsATenthOfTheComboAtEachFifty()
	{
		ComboScore combo = new GameObject().AddComponent<ComboScore>();
		Score score = new Score(combo);
		// Combos of 50, 150 and 1000 give a tenth of the combo (5, 15, 100). Combos of 0, 49 and
		// 149 give 1.
		Assert.Equal(new[] { 1, 1, 5, 1, 15, 100 }, new[] { 0, 49, 50, 149, 150, 1000 }.Select(c => {
			combo.combo = c;
			return score.getScoreMultiplier();
		}));
	}

	[Fact]
	public void LivesStayBetweenZeroAndFour()
	{
		Lives lives = new Lives();
		// New lives start at 4, so adding one keeps 4; five losses stop at 0.
		lives.addLife();
		Assert.Equal(4, lives.getLivesLeft());
		for (int i = 0; i < 5; i++) lives.loseLife();
		Assert.Equal(0, lives.getLivesLeft());
	}

	[Fact]
	public void TheSlotKeepsOneItemAndALifeOnlyWhenLivesAreFull()
	{
		Play.startLevel(4);
		BaseFactory baseFactory = Play.quiet();
		StatusBar statusBar = Play.one<StatusBar>();
		// Stored items replace each other, so the slow-down icon replaces instant pop.
		statusBar.handleSpecialEffectDelegate(new InstantPopDelegate(baseFactory));
		statusBar.handleSpecialEffectDelegate(new DecreaseSpeedDelegate(baseFactory));
		Assert.Equal("slow_down_icon", statusBar.getCurrentInventoryIcon().name);
		// With full lives the extra life goes into the slot instead of being used.
		statusBar.handleSpecialEffectDelegate(new IncreaseLifeDelegate(baseFactory));
		Assert.Equal("hp_icon", statusBar.getCurrentInventoryIcon().name);
		statusBar.lifeKeeper.loseLife();
		statusBar.handleSpecialEffectDelegate(new InstantPopDelegate(baseFactory));
		// With a life missing, the extra life is used at once, and the instant pop stays in the
		// slot.
		statusBar.handleSpecialEffectDelegate(new IncreaseLifeDelegate(baseFactory));
		Assert.Equal(4, statusBar.lifeKeeper.getLivesLeft());
		Assert.Equal("instant_pop", statusBar.getCurrentInventoryIcon().name);
		// The speed-up takes effect at once, doubling the multiplier without touching the slot.
		statusBar.handleSpecialEffectDelegate(new IncreaseSpeedDelegate(baseFactory));
		Assert.Equal(2f, baseFactory.velocityMutiplier);
		Assert.Equal("instant_pop", statusBar.getCurrentInventoryIcon().name);
	}

	[Fact]
	public void ColumnParsersWantExactlyTheColumnCountOfNumbers()
	{
		// Values are colon-separated and must match the column count. Commas, too few values,
		// non-numbers or a trailing empty value all give null.
		Assert.Equal(new[] { 1, -1, 0, 4 }, FuncUtil.parseStringToIntByColumnSize("1:-1:0:4", 4));
		Assert.Equal(new[] { 0.5f, 1f }, FuncUtil.parseStringToFloatByColumnSize("0.5:1", 2));
		Assert.Null(FuncUtil.parseStringToIntByColumnSize("1, 0, 0, 0", 4));
		Assert.Null(FuncUtil.parseStringToIntByColumnSize("1:0:0", 4));
		Assert.Null(FuncUtil.parseStringToIntByColumnSize("1:x:0:0", 4));
		Assert.Null(FuncUtil.parseStringToFloatByColumnSize("0.1:0.2:0.3:", 4));
	}

	[Fact]
	public void TextWrapsWhereItsLastLineGrowsTooWide()
	{
		// 6 pixels a letter: 60 pixels hold ten.
		GUIStyle style = new GUIStyle { fontSize = 10 };
		// "aaaa bbbb " is ten letters, or 60 pixels, so adding "cccc" would overflow. The break
		// goes before it, and the trailing space stays on the first line.
		Assert.Equal("aaaa bbbb \ncccc dddd", TextWrapUtil.FormatString("aaaa bbbb cccc dddd", 60, style));
	}

	[Theory]
	[InlineData(3, true, 1, 3, 25, 2 + 30 + 50 + 40)]
	[InlineData(2, false, 3, 3, 9, 20)]
	[InlineData(0, true, 0, 0, 45, 4)]
	public void TheRewardCountsBubblesAndOnlyForASurvivedLevelLivesAndRecords(int lives, bool newHighest, int oldBest, int newBest, int popped, int reward)
	{
		Assert.Equal(reward, FuncUtil.rewardCalculator(lives, newHighest, oldBest, newBest, popped));
	}
}

public class PatternRuleTests
{
	private static string kindIn(ColumnFactory column)
	{
		// The first bubble parented to the column's transform names the column's kind; an empty
		// column reads "-".
		ITapPatternHelper bubble = Play.all<ITapPatternHelper>().FirstOrDefault(b => b.getGameObject().transform.parent == column.transform);
		return bubble == null ? "-" : bubble.GetType().Name;
	}

	[Theory]
	[InlineData(PatternFactory.PatternCode.RandomPatternSimple, null, "ObjectTapAction ObjectTapAction ObjectTapAction ObjectTapAction")]
	[InlineData(PatternFactory.PatternCode.PianoPattern, null, "ObjectTapAction - - -")]
	[InlineData(PatternFactory.PatternCode.SplitBubblePianoPattern, null, "SplitObjectTap SplitObjectTap SplitObjectTap SplitObjectTap")]
	[InlineData(PatternFactory.PatternCode.SimpleAlternatingDouble, null, "ObjectTapAction ObjectTapAction - -")]
	[InlineData(PatternFactory.PatternCode.SimpleDoubleDownRandom, null, "ObjectTapAction ObjectTapAction ObjectTapAction ObjectTapAction")]
	[InlineData(PatternFactory.PatternCode.ConfigurableConstantPattern, "-1:1:2:4", "- SplitObjectTap ObjectMultiTapAction LongObjectSwipeContainerV2")]
	[InlineData(PatternFactory.PatternCode.ConfigurableRandomGapPattern, "0:3:-1:1", "ObjectTapAction ObjectMultiTapAction - SplitObjectTap")]
	[InlineData(PatternFactory.PatternCode.ConfigurableRandomPattern, "0:0:1:0", "ObjectMultiTapAction ObjectMultiTapAction ObjectMultiTapAction ObjectMultiTapAction")]
	[InlineData(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, "0:0:0:1", "- - LongObjectSwipeContainerV2 LongObjectSwipeContainerV2")]
	[InlineData(PatternFactory.PatternCode.RandomMixPattern, null, "")]
	public void EachPatternMakesItsKindOfBubble(PatternFactory.PatternCode code, string types, string expected)
	{
		Play.startLevel(4);
		BaseFactory baseFactory = Play.quiet();
		// The same type string serves as both the view types and their probabilities, over two
		// columns.
		Options options = new Options()
			.setKeyValPair(CPK.COL_VIEW_TYPE, types ?? "").setKeyValPair(CPK.VIEW_TYPE_PROB, types ?? "").setKeyValPair(CPK.COLUMNS, 2);
		// The patterns given no types get no column speed either, and go at the default one.
		if (types != null) options.setKeyValPair(CPK.COL_SPEED, "1.0");
		IPatternDelegate pattern = PatternFactory.getPatternDelegate(code, baseFactory, baseFactory.columnFactories, options);
		for (int frame = 0; frame < 30; frame++) {
			// The pattern is updated with the frame time before each frame, as a level would do.
			pattern.Update(UnityPlayer.frameTime);
			UnityPlayer.runFrame();
		}
		string made = string.Join(" ", baseFactory.columnFactories.Select(kindIn));
		if (code == PatternFactory.PatternCode.ConfigurableMultiColumnPattern) {
			// It picks its columns at random.
			Assert.Equal(expected, string.Join(" ", baseFactory.columnFactories.Select(kindIn).OrderBy(k => k, StringComparer.Ordinal)));
		} else if (code == PatternFactory.PatternCode.RandomMixPattern) {
			// Random mix leaves the fourth column empty and puts a tap, multi-tap or split bubble,
			// or nothing, in each of the others.
			Assert.Matches("^(ObjectTapAction|ObjectMultiTapAction|SplitObjectTap|-) (ObjectTapAction|ObjectMultiTapAction|SplitObjectTap|-) (ObjectTapAction|ObjectMultiTapAction|SplitObjectTap|-) -$", made);
		} else {
			Assert.Equal(expected, made);
		}
		// Each pointer waits for its bubble to come on screen before it makes another.
		Assert.InRange(Play.all<ITapPatternHelper>().Length, 1, 8);
	}
}
