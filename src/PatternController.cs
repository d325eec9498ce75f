/*
 * Plain class driven by BaseFactory.Update, which stops calling it after game over. It holds one
 * pattern at a time. When there is none, or the current one is finished, it asks the level for the
 * next wrapper and sets every column's speed from it. When the level has none left, it ends the
 * game. A bubble frenzy replaces the current pattern at once.
 */
using UnityEngine;


public class PatternController {

	IPatternDelegate patternDelegate = null;
	
	BaseFactory baseFactory;
	ColumnFactory[] columnFactories; 
	
	Level currentStageLevel;



	public PatternController(BaseFactory baseFactory,ColumnFactory[] columnFactory,Level level) {
		this.baseFactory = baseFactory;
		this.columnFactories = columnFactory;
		loadLevel (level);
	}

	// Update is called once per frame
	public void Update () {
		// A new pattern is loaded and then updated in the same frame with that frame's deltaTime.
		if (patternDelegate == null || patternDelegate.isPatternFinished()) {
			loadNextPattern();
		}

		if (patternDelegate != null) {
			patternDelegate.Update(Time.deltaTime);
		}
	}

	public void loadLevel(Level level) {
		currentStageLevel = level;		
	}

	private void loadNextPattern() {

		Level.PatternWrapper wrapper = currentStageLevel.getNextParentWrapper();

		if (wrapper != null) {
			patternDelegate = PatternFactory.getPatternDelegate(wrapper.getPatternCode(),baseFactory,columnFactories,wrapper.getPatternOptions());
			setVelocity();
		}  else {
			// If the level returns no wrapper, the game ends; BaseFactory then stops calling
			// Update.
			baseFactory.gameOver = true;
		}
	}

	private void setVelocity() {
		for(int i=0; i< columnFactories.Length; i++) {
			// getSpeedAt is asked for each column index, 0 up to the number of columns minus 1.
			columnFactories[i].setVelocity(patternDelegate.getSpeedAt(i));
		}	
	}
	
	/// <summary>
	/// Ends the current pattern and runs a frenzy pattern with a column speed of 0.7. Once it
	/// finishes, Update goes on with the level's next wrapper.
	/// </summary>
	public void launchBubbleFrenzyMode() {
		patternDelegate.terminateNow();
		
		Options option = new Options();
		
		option.setKeyValPair("col_speed","0.7");
		
		patternDelegate = PatternFactory.getPatternDelegate(PatternFactory.PatternCode.FrenzyPattern,baseFactory,columnFactories,option);
		setVelocity();
	}
	
}
