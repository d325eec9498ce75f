/*
 * Draws the in-game status bar with Unity's immediate-mode GUI and runs the level clock and the
 * end-of-game bookkeeping. Start creates the Lives and Score objects and loads fonts and textures
 * sized from the screen. OnGUI then picks the classic or the timed layout on each GUI event. In
 * timed levels Update counts timeForLevel down and ends the game through gameOvered, which
 * loseLife also reaches on the last life. gameOvered sets baseFactory.gameOver, which stops both
 * Update and OnGUI, and stores progress, the per-level lives record and the reward. Special-effect
 * items arrive through handleSpecialEffectDelegate and wait in a one-item slot until tapped.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatusBar : MonoBehaviour
{
    /// <summary>
    /// Seconds left in a timed level; Update lets it go below zero.
    /// </summary>
    private float timeForLevel = 60f;
    
    Texture itemInventoryButton;
    Texture timerBackground;
    Texture[] healthBars;
    Texture pauseButtonImage;
    
    Texture increaseLifeIcon;
    Texture instantPopIcon;
    Texture slowDownIcon;
    
    private GUIStyle clearStyle = new GUIStyle();
    private GUIStyle scoreStyle = new GUIStyle();
    private GUIStyle timeStyle = new GUIStyle();
    private GUIStyle highScoreStyle = new GUIStyle();
    
    public Color colorCustomRed = new Color (0.7284f, 0.28f, 0.058f);
    public Color colorCustomBlue = new Color (0.2f, 0.3f, 0.5f);
    public Color colorCustomGreen = new Color (0.38039216f, 0.7411765f, 0.2901961f);
    public Color colorCustomBrightRed = new Color (1f, 0.1804f, 0.2196f);
    
    float timerWidth;
    float timerHeight;
    
    float healthBarWidth;
    
    float itemInventoryWidth;
    float itemInventoryHeight;
    
    float topPadding;
    
    BaseFactory baseFactory;
    public Lives lifeKeeper;
    
    ISpecialEffectDelegate currentDelegate;
    
    InGameMenuFactory inGameMenuFactory;
    
    public Score score; 
    
    void Start() 
    {
        baseFactory = GameObject.FindGameObjectWithTag("BaseFactory").GetComponent<BaseFactory>();
        inGameMenuFactory = this.gameObject.GetComponent<InGameMenuFactory>();
        
        lifeKeeper = new Lives();
        score = new Score(GameObject.FindGameObjectWithTag("ComboBox").GetComponent<ComboScore>());
        
        scoreStyle.font = (Font)Resources.Load ("Fonts/BlitzkriegNF");
        scoreStyle.alignment = TextAnchor.MiddleCenter;
        scoreStyle.normal.textColor = colorCustomBlue;
        scoreStyle.fontSize = (int) (Screen.width * 0.06f);

        highScoreStyle.font = (Font)Resources.Load ("Fonts/BlitzkriegNF");
        highScoreStyle.alignment = TextAnchor.MiddleCenter;
        highScoreStyle.normal.textColor = colorCustomRed;
        highScoreStyle.fontSize = (int) (Screen.width * 0.04f);
        
        timeStyle.font = (Font)Resources.Load ("Fonts/BlitzkriegNF");
        timeStyle.alignment = TextAnchor.MiddleCenter;
        timeStyle.normal.textColor = colorCustomBlue;
        timeStyle.fontSize = (int) (Screen.width * 0.1f);
        
        // All sizes scale with the screen. At 1080×1920, timerHeight is 192, the item box is 1.3 ×
        // 192 = 249.6 square and topPadding is 19.2.
        timerWidth = 0.5f * Screen.width;
        timerHeight = 0.1f * Screen.height;
        
        healthBarWidth = 0.4f * Screen.width;
        
        itemInventoryWidth = timerHeight + timerHeight * 0.3f;
        itemInventoryHeight = itemInventoryWidth;
        
        topPadding = 0.1f * timerHeight;
        
        timerBackground = Resources.Load ("StatusBar/score_board", typeof(Texture)) as Texture;  
        itemInventoryButton = Resources.Load ("StatusBar/item_box", typeof(Texture)) as Texture;
        pauseButtonImage = Resources.Load ("StatusBar/Pause", typeof(Texture)) as Texture;
        
        increaseLifeIcon = Resources.Load ("StatusBar/hp_icon", typeof(Texture)) as Texture; 
        instantPopIcon = Resources.Load ("StatusBar/instant_pop", typeof(Texture)) as Texture;
        slowDownIcon = Resources.Load ("StatusBar/slow_down_icon", typeof(Texture)) as Texture;
        
        // Indexed by lives left, hp_0 to hp_4; see getHealthBarImage.
        healthBars = new Texture[5];
        for (int i = 0; i <= 4; i++) {
            healthBars[i] = Resources.Load ("StatusBar/HpBar/hp_" + i, typeof(Texture)) as Texture;        
        }
    }  
    
    void gameOvered() {
        // Set first so Update and OnGUI stop on their next call and the clock cannot trigger a
        // second game over.
        baseFactory.gameOver = true;
        
        if (Level.isLevelClassic()) {
            score.saveHighScore();
        }
        
        // The new-best check compares against the value stored before this run, so it is read
        // before the write below.
        int currentLevelReached = PlayerPrefs.GetInt("highestLevel", 0);
        bool isDidNewHigest = false;
        
        if (Level.getLevel() > currentLevelReached) {
            isDidNewHigest = true;
        }

        // Progress is only stored for timed levels ended with lives left, so losing the last life
        // does not unlock the next level.
        if (!Level.isLevelClassic() && lifeKeeper.getLivesLeft() > 0) {
            PlayerPrefs.SetInt("highestLevel", Mathf.Max(currentLevelReached, Level.getLevel()));
        }
        
        // Analytics errors are swallowed so the record and reward steps below still run.
        try {
            if (Level.isLevelClassic()) {
                Mixpanel.SendEvent("current_level",  new Dictionary<string, object>() { {"level", Level.getLevel()}, {"classic_score", score.getNumberOfBubblePopped()} });
            }
            else {
                Mixpanel.SendEvent("current_level",  new Dictionary<string, object>() { {"level", Level.getLevel()}, {"time_left", timeForLevel} });
            }
        }
        catch (System.Exception) {}
        
        // The per-level record is the best count of lives left, and the level menu turns it into a
        // badge. The old value is read before it is overwritten because the reward calculation
        // needs it.
        int oldHighScore = PlayerPrefs.GetInt("scoreForLevel" + Level.getLevel(), 0);
        PlayerPrefs.SetInt("scoreForLevel" + Level.getLevel(), Mathf.Max(oldHighScore, lifeKeeper.getLivesLeft()));
        
        int reward = FuncUtil.rewardCalculator(lifeKeeper.getLivesLeft(), isDidNewHigest, oldHighScore, lifeKeeper.getLivesLeft(), score.getNumberOfBubblePopped());
        PlayerPrefs.SetInt("lastest_reward", reward);
        CurrencyUtil.addCoin(reward);
        inGameMenuFactory.setRewardCount(reward);
        AdMob.showInterstitial();
        // Writes all keys set above to disk.
        PlayerPrefs.Save();
    }
    
    void Update() 
    {
        if (InGameMenuFactory.isPause || baseFactory.gameOver) {
            return;
        }
        
        // Classic levels have no clock. Once the timer drops below zero, doAfterInstantPop is
        // called every frame until it passes -1, about one second before the game over.
        if (!Level.isLevelClassic()) {
            timeForLevel -= Time.deltaTime;
            
            if (timeForLevel < 0) {
                baseFactory.doAfterInstantPop();
            }
            
            if (timeForLevel < -1) {
                gameOvered();
                return;
            }
        }
    }

    private string getTimeText() {
        // The cast applies to timeForLevel before the division, giving whole minutes. For 75.4 s
        // that is 75 / 60 = 1 minute and (int)15.4 = 15 seconds, shown as 1:15; 9.7 s shows as
        // 0:09.
        int minute = (int)timeForLevel / 60;
        int second = (int)(timeForLevel - minute * 60);
        // Below -1 s the remainder turns negative, so 0:00 is shown instead.
        if (second < 0) {
            return "0:00";
        }
        if (second < 10) {
            return minute + ":0" + second;
        }
        else {
            return minute + ":" + second;
        }
        
    }
    
    public void loseLife() 
    {
        // The game ends only on the hit that takes the last life.
        if (lifeKeeper.getLivesLeft() == 1) {
            lifeKeeper.loseLife();
            gameOvered();
        }
        else {
            lifeKeeper.loseLife();
        }
    }
    
    public void addLifeFull() {
        // Ignored after the game ends or when lives are already full.
        if (!baseFactory.gameOver && lifeKeeper.getLivesLeft() < Lives.MAX_LIVES) {
            lifeKeeper.addLifeFull();
        }
    }
    
    /// <summary>
    /// Any count outside 0 to 4 falls back to the hp_0 bar.
    /// </summary>
    Texture getHealthBarImage() {
        int life = lifeKeeper.getLivesLeft();
        switch (life) {
            case 0: return healthBars[0];
            case 1: return healthBars[1];
            case 2: return healthBars[2];
            case 3: return healthBars[3];
            case 4: return healthBars[4];
            default: return healthBars[0];
        }
    }
    
    int charToInt(char c) 
    {
        // int.Parse throws FormatException for any character that is not a digit.
        return int.Parse(c.ToString());
    }
    
    private void drawTimerNew() 
    {
        string timeText = getTimeText();
        
        Vector2 textVector = scoreStyle.CalcSize(new GUIContent(timeText));
        
        // The time turns red in the last ten seconds.
        if (timeForLevel < 10f) {
            timeStyle.normal.textColor = colorCustomRed;
        }
        else {
            timeStyle.normal.textColor = colorCustomBlue;
        }
        
        // Centres the text on the screen horizontally and inside the timer band below topPadding
        // vertically.
        Rect timeLabelPos = new Rect(Screen.width/2 - textVector.x / 2, topPadding + (timerHeight - textVector.y)/2, textVector.x, textVector.y);
        
        GUI.Label(timeLabelPos,
                  timeText,
                  timeStyle);
    }
    
    void OnGUI() 
    {
        if (baseFactory.gameOver || inGameMenuFactory.isWantStartGame) {
            return;
        }
        
        // The classic bar waits until the tutorial flag is set; before that, a classic level draws
        // nothing here.
        if (Level.isLevelClassic() && PlayerPrefs.GetInt("pref_first_game_load_tutorial", 0) != 0) {
            drawClassicBar();
        }
        else if (!Level.isLevelClassic()){
            drawSurvivalModeStatusBar();
        }
    }
    
    private void drawClassicBar() {
        drawHealthBar();
        drawTimerbackground();
        drawPauseButton();
        drawItemInventory();
        drawScoreBoard();
    }
    
    private void drawSurvivalModeStatusBar() {
        drawHealthBar();
        drawTimerbackground();
        drawTimerNew();
        drawItemInventory();
        drawPauseButton();
    }
    
    private void drawItemInventory() 
    {
        GUI.DrawTexture(new Rect(Screen.width * 0.01f, topPadding, 
                                 itemInventoryWidth, itemInventoryHeight), 
                                 itemInventoryButton, ScaleMode.StretchToFill, true, 10);
        
        Texture currentInventoryIcon = getCurrentInventoryIcon();
        if (currentInventoryIcon != null) {
            // The icon button is inset 15% on each side of the item box, covering its middle 70%.
            if (GUI.Button(new Rect(Screen.width * 0.01f + itemInventoryWidth * 0.15f, topPadding + itemInventoryWidth * 0.15f, 
                                    itemInventoryWidth * 0.7f, itemInventoryHeight * 0.7f),
                           currentInventoryIcon, clearStyle)) {
                triggerCurrentItem();
            }
        }
    }
    
    private void drawTimerbackground() 
    {
        GUI.DrawTexture(new Rect((Screen.width - timerWidth) / 2, topPadding, 
                                 timerWidth, timerHeight),
                        timerBackground,
                        ScaleMode.StretchToFill, true, 10);
    }
    
    private void drawHealthBar() 
    {
        GUI.DrawTexture(new Rect((Screen.width - healthBarWidth)/2, timerHeight * 0.4f, 
                                 healthBarWidth, timerHeight),
                        getHealthBarImage(),
                        ScaleMode.StretchToFill, true, 10);
    }
    
    private void drawPauseButton() 
    {
        // While paused the button gets a zero-size rect, so it cannot be pressed again.
        if (GUI.Button(InGameMenuFactory.isPause ? new Rect(0f, 0f, 0f, 0f) :
                       new Rect(Screen.width * 0.78f, topPadding * 2, itemInventoryWidth, itemInventoryHeight), pauseButtonImage, clearStyle)) {
            inGameMenuFactory.pause();
        }
    }
    
    private void drawScoreBoard() 
    {   
        // Classic mode shows bubbles popped, not points, for both the score and the best.
        string highScoreString = "Highscore: " + score.getHighScoreNumberPoped();
        string scoreString = "Score: " + score.getNumberOfBubblePopped(); 

        float heightBetweenScore = timerHeight * 0.2f;
        
        Vector2 textVector = highScoreStyle.CalcSize(new GUIContent(highScoreString));
        Vector2 scoreVector = scoreStyle.CalcSize(new GUIContent(scoreString));
        
        Rect scorePos = new Rect(Screen.width/2 - scoreVector.x / 2, topPadding + (timerHeight + heightBetweenScore- scoreVector.y)/2, scoreVector.x, scoreVector.y);
        GUI.Label(scorePos,
                  scoreString,
                  scoreStyle);

        // The best's top is placed so the two label heights together would be centred in the band.
        // The score's own centre sits 0.1 × timerHeight below the band's middle, from
        // heightBetweenScore.
        Rect highscoreLabelPos = new Rect(Screen.width/2 - textVector.x / 2, topPadding + (timerHeight - scoreVector.y - textVector.y)/2, textVector.x, textVector.y);
        GUI.Label(highscoreLabelPos,
                  highScoreString,
                  highScoreStyle);
        
    }
    
    public void triggerCurrentItem() {
        // An item fires once, and the slot is emptied so later taps do nothing until another item
        // arrives.
        if (currentDelegate != null) {
            currentDelegate.onSpecialEffectTap();
            currentDelegate = null;
        }
    }
    
    public Texture getCurrentInventoryIcon() {
        if (currentDelegate == null) {
            return null;
        }
        
        // Any delegate type without an icon here returns null, which hides the button in
        // drawItemInventory.
        if (currentDelegate is InstantPopDelegate) {
            return instantPopIcon;
        }
        else if (currentDelegate is IncreaseLifeDelegate) {
            return increaseLifeIcon;
        }
        else if (currentDelegate is DecreaseSpeedDelegate) {
            return slowDownIcon;
        }
        else {
            return null;
        }
    }
    
    public void handleSpecialEffectDelegate(ISpecialEffectDelegate newDelegate) {
        // Instant pop and slow down take the slot, replacing any item already held. An extra life
        // is stored only when lives are full; otherwise it, like any other effect, is applied at
        // once.
        if (newDelegate is InstantPopDelegate || newDelegate is DecreaseSpeedDelegate) {
            currentDelegate = newDelegate;
        }
        else if (newDelegate is IncreaseLifeDelegate) {
            if (lifeKeeper.getLivesLeft() >= Lives.MAX_LIVES) {
                currentDelegate = newDelegate;
            }
            else {
                newDelegate.onSpecialEffectTap();
            }
        }
        else {
            newDelegate.onSpecialEffectTap();
        }
    } 
    
    void OnDestroy() {
        // Score is a plain class and gets no destroy message of its own, so a classic run that is
        // left without a game over keeps its best here.
        if (Level.isLevelClassic()) {
            score.saveHighScore();
        }
    }
    
    public float getCurrentTimeLeft() {
        return timeForLevel;
    }
    
    /// <summary>
    /// Replaces the clock; Update counts down from the new value on its next call.
    /// </summary>
    public void setTimeForLevel(float time) {
        this.timeForLevel = time;
    }
}
