/*
 * Level-select screen with three pages of twelve tiles each. The pages are laid out one screen
 * width apart and slid into view by the arrow buttons. Tiles up to one past the stored
 * highestLevel are playable, and each shows its number from digit textures plus a badge once the
 * level has a lives record. Tapping a playable tile sets Level and starts a spinner; Update waits
 * two seconds and then loads the GamePlay scene. Start loads every texture, builds the button
 * styles and requests a banner ad, which OnDestroy releases.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class SurvivalMenuUI : MonoBehaviour
{
    Texture levelBtnImage;
    Texture levelBtnImagePressed;
    Texture lockedTile;
    Texture backButton;
    Texture backButtonPressed;
    Texture rightArrow;
    Texture rightArrowPressed;
    
    Texture leftArrow;
    Texture leftArrowPressed;

    Texture[] loadingTextures;
    bool startLoading = false;
    int loadingIndex = 0;
    
    Texture[] levelTileTexture;
    
    private GUIStyle levelStyle = new GUIStyle();
    private GUIStyle lockedTileStyle = new GUIStyle();
    private GUIStyle backButtonStyle = new GUIStyle();
    private GUIStyle leftButtonStyle = new GUIStyle();
    private GUIStyle rightButtonStyle = new GUIStyle();
    
    private GUIStyle badgeGoldStyle = new GUIStyle();
    private GUIStyle badgeSilverStyle = new GUIStyle();
    private GUIStyle badgeBronzeStyle = new GUIStyle();
    private GUIStyle badgeNoneStyle = new GUIStyle();
    
    Texture badgeGold;
    Texture badgeSilver;
    Texture badgeBronze;
    Texture badgeNone;
    
    /// <summary>
    /// Tile size is taken from the screen width in Start.
    /// </summary>
    float buttonLength;
    
    AudioFactory audioFactory;
    
    /// <summary>
    /// currentPage runs 1 to 3. movePage is -1 or 1 while a slide runs and 0 otherwise, and delta
    /// is the slide progress as a fraction of the screen width.
    /// </summary>
    int currentPage = 1;
    int nextPlayLevel = 0;
    int movePage = 0;
    float delta = 0;
    
    /// <summary>
    /// Seconds until the next spinner frame, and the wait before the game scene loads.
    /// </summary>
    float delay = 0.1f;
    float spinForTwoSecond = 2f;

    /// <summary>
    /// Width-to-height ratio of each digit texture, indexed by digit.
    /// </summary>
    float[] text_ratio;
    
    BannerView bannerView;

    // Use this for initialization
    void Start () 
    {   
        audioFactory = AudioFactory.GetInstance();
        if (audioFactory != null) {
            audioFactory.playBGM ("Audio/main_menu_background");
        }
        buttonLength = Screen.width * 0.2f;
        
        // Normal time scale, so the Time.deltaTime countdowns in Update advance at real speed.
        Time.timeScale = 1.0f;
        
        levelBtnImage = Resources.Load ("Images/SurvivalMenuAssets/level_title", typeof(Texture)) as Texture;
        levelBtnImagePressed = Resources.Load ("Images/SurvivalMenuAssets/level_title_pressed", typeof(Texture)) as Texture;
        lockedTile = Resources.Load ("Images/SurvivalMenuAssets/locked_tile", typeof(Texture)) as Texture;

        backButton = Resources.Load ("Images/SurvivalMenuAssets/back_button", typeof(Texture)) as Texture;
        backButtonPressed = Resources.Load ("Images/SurvivalMenuAssets/back_button_pressed", typeof(Texture)) as Texture;

        rightArrow = Resources.Load ("Images/SurvivalMenuAssets/right_arrow", typeof(Texture)) as Texture;
        rightArrowPressed = Resources.Load ("Images/SurvivalMenuAssets/right_arrow_pressed", typeof(Texture)) as Texture;
        
        leftArrow = Resources.Load ("Images/SurvivalMenuAssets/left_arrow", typeof(Texture)) as Texture;
        leftArrowPressed = Resources.Load ("Images/SurvivalMenuAssets/left_arrow_pressed", typeof(Texture)) as Texture;
        
        badgeGold = Resources.Load ("Images/InGameAssets/Badge/badge_gold_small", typeof(Texture)) as Texture;
        badgeSilver = Resources.Load ("Images/InGameAssets/Badge/badge_silver_small", typeof(Texture)) as Texture;
        badgeBronze = Resources.Load ("Images/InGameAssets/Badge/badge_bronze_small", typeof(Texture)) as Texture;
        badgeNone = Resources.Load ("Images/InGameAssets/Badge/badge_none_small", typeof(Texture)) as Texture;
        
        loadingTextures = new Texture[9];
        for (int i = 0; i < loadingTextures.Length; i++) {
            loadingTextures[i] = Resources.Load ("Images/LoadingAssets/" + i, typeof(Texture)) as Texture;
        }
        
        levelTileTexture = new Texture[10];
        for (int i = 0; i < 10; i++) {
            levelTileTexture[i] = Resources.Load ("Images/InGameAssets/InGameText/level_tile_" + i, typeof(Texture)) as Texture;
        }
        
        text_ratio = new float[10] {0.9516f, 0.431f, 0.81f, 0.75f, 0.84f, 0.764f, 0.84f, 0.742f, 0.76f, 0.8254f};
        
        levelStyle.alignment = TextAnchor.MiddleCenter;
        levelStyle.normal.background = (Texture2D) levelBtnImage;
        levelStyle.active.background = (Texture2D) levelBtnImagePressed;
        levelStyle.fontSize = (int) (Screen.width * 0.04f);
        
        lockedTileStyle.normal.background = (Texture2D) lockedTile;
        
        badgeGoldStyle.normal.background = (Texture2D) badgeGold;
        badgeSilverStyle.normal.background = (Texture2D) badgeSilver;
        badgeBronzeStyle.normal.background = (Texture2D) badgeBronze;
        badgeNoneStyle.normal.background = (Texture2D) badgeNone;
        
        backButtonStyle.normal.background = (Texture2D) backButton;
        backButtonStyle.active.background = (Texture2D) backButtonPressed;

        leftButtonStyle.normal.background = (Texture2D) leftArrow;
        leftButtonStyle.active.background = (Texture2D) leftArrowPressed;
        
        rightButtonStyle.normal.background = (Texture2D) rightArrow;
        rightButtonStyle.active.background = (Texture2D) rightArrowPressed;
        
        // Unlocks levels up to one past the highest recorded one; with nothing stored, only level
        // 1 is open.
        nextPlayLevel = PlayerPrefs.GetInt("highestLevel", 0) + 1;
        
        bannerView = new BannerView("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd (request);
    }
    
    // Update is called once per frame
    void Update () 
    {
        // The back key returns to the main menu.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("MainMenu");
        }
        delay -= Time.deltaTime;
        if (delay < 0) {
            // The frame advances every 0.1 s and wraps at Length, so all 9 textures are shown.
            loadingIndex = (loadingIndex+1) % loadingTextures.Length; 
            delay = 0.1f;
        }
        
        // After two seconds of spinner the scene load is requested, and startLoading is cleared so
        // it is requested only once.
        if (startLoading) {
            spinForTwoSecond -= Time.deltaTime;
            if (spinForTwoSecond < 0) {
                Application.LoadLevel("GamePlay");
                startLoading = false;
            }
        }
    }
    
    int getLabel(int page, int num) {
        // Maps a page and a 1-based slot to a level number: page 2, slot 5 gives 12 + 5 = 17.
        return ((page-1) * 12) + num;
    }
    
    /// <summary>
    /// Maps a lives record to a badge: 4 gives gold, 3 silver, 2 bronze, and anything else the
    /// plain badge.
    /// </summary>
    GUIStyle badgeStyle(int life) {
        GUIStyle badgeStyle = new GUIStyle();
        
        switch (life) {
            case 4: badgeStyle = badgeGoldStyle;
                    break;
            case 3: badgeStyle = badgeSilverStyle;
                    break;
            case 2: badgeStyle = badgeBronzeStyle;
                    break;
            default: badgeStyle = badgeNoneStyle;
                    break;
        }
        return badgeStyle;
    }
    
    void placeBadge(float x, float y, int lvl) {
        // The record is the lives-left value StatusBar stores for the level, and the default 0
        // draws no badge. The badge overlaps the tile's lower-right corner and is 1/0.77 times
        // taller than it is wide.
        int num = PlayerPrefs.GetInt("scoreForLevel" + lvl, 0);
        if (num > 0) {
            GUI.Label(new Rect(x + buttonLength * 0.65f, y + buttonLength * 0.65f, buttonLength * 0.45f, buttonLength * 0.45f / 0.77f), "", badgeStyle(num));
        }
    }
    
    void placeTile(float x, float y, int text, GUIStyle tileStyle, int lvl, bool enabled)
    {   
        // normal background
        if (GUI.Button(new Rect(x, y, buttonLength, buttonLength), "", tileStyle)) {
            // The click sound plays for locked tiles too. Only an unlocked tile, and only while no
            // load is pending, selects the level.
            audioFactory.playButtonPress(AudioFactory.BUTTON_CLICK);
            if (enabled && !startLoading) {
                Level.setLevel(lvl);
                startLoading = true;
            }
        }
        
        int num = text;
        // mag is the digit count minus one, so 17 gives 1.
        int mag = (int)Mathf.Log10(num);
        
        float of_height_factor = buttonLength * 0.45f;
        float of_width_factor = 0f;
        // The first pass measures the number. Each digit is its text_ratio times the height wide,
        // with a gap of 0.1 × height between digits; for 17 that is 0.742h + 0.1h + 0.431h =
        // 1.273h.
        for (int i = mag; i >= 0; i --) {
            int n = num % 10;
            
            of_width_factor += text_ratio[n] * of_height_factor;
            if (i != 0) {
                of_width_factor += of_height_factor * 0.1f;
            }
            num = num / 10;
        }
        
        // NumStartX is the right edge of the number once it is centred in the tile. The digits are
        // then drawn leftwards from it, least significant first.
        float NumStartX = x + buttonLength - (buttonLength - of_width_factor) / 2;
        float NumStartY = y + (buttonLength - of_height_factor) / 2;
        
        float currentX = 0;
        // Example with buttonLength 216 on a 1080-wide screen: h = 97.2 and the number is 123.7
        // wide, so NumStartX is x + 169.9. The 7 lands at x + 97.8 and the 1 at x + 46.2, leaving
        // about 46 on each side.
        for (int i = mag; i >= 0; i--) {
            int n = text % 10;
            
            if (i != mag) {
                currentX += of_height_factor * 0.1f;
            }
            currentX += text_ratio[n] * of_height_factor;
            GUI.Label(new Rect(NumStartX - currentX, NumStartY, text_ratio[n] * of_height_factor, of_height_factor), levelTileTexture[n]);
            text = text / 10;
        }
    }

    void OnGUI() 
    {
        // Four columns by three rows; the slot num = 1 + i + 4j counts left to right, then top to
        // bottom.
        for(int i = 0; i < 4; i++) {
            for (int j = 0; j < 3; j++) {
                
                int num = 1 + i + j * 4;
                float delta = 0;
                    // The slide advances 0.005 per tile, twelve times per OnGUI call, so 0.06 per
                    // call and about 17 calls to finish. The local delta is the pixel offset added
                    // to every page. Moving right it goes from 0 towards -Screen.width, bringing
                    // the next page, which starts one width to the right, to x = 0.
                    if (movePage == -1) {
                        delta = Screen.width * this.delta;
                        this.delta += 0.005f;
                    }
                    else if (movePage == 1) {
                        delta = Screen.width * -1 * this.delta;
                        this.delta += 0.005f;
                    }
                    // When the slide completes, the page changes and the offset resets, so the new
                    // page rests at x = 0.
                    if (this.delta >= 1) {
                        currentPage += movePage;
                        movePage = 0;
                        this.delta = 0;
                    }
                
                int text_page1 = 0;
                int num_page1 = getLabel(1, num);
                
                GUIStyle style_page1 = new GUIStyle();
                
                // Locked tiles keep text 0 and use the locked style.
                bool enabled_page1 = num_page1 <= nextPlayLevel;
                if (enabled_page1) {
                    style_page1 = levelStyle;
                    text_page1 = num_page1;
                }
                else {
                    style_page1 = lockedTileStyle;
                }
                
                // Page p sits (p - currentPage) screen widths to the right, so only the current
                // page is on screen while no slide runs.
                float delta_page1 = (1 - currentPage) * Screen.width + delta;
                float cPosX_page1 = delta_page1 + Screen.width * (0.025f + 0.25f * i); 
                float cPosy_page1 = Screen.height * (0.2f + 0.2f * j);

                placeTile(cPosX_page1, cPosy_page1, text_page1, style_page1, num_page1, enabled_page1);
                placeBadge(cPosX_page1, cPosy_page1, num_page1);
                
                int text_page2 = 0;
                int num_page2 = getLabel(2, num);
                
                GUIStyle style_page2 = new GUIStyle();
                
                bool enabled_page2 = num_page2 <= nextPlayLevel;
                if (enabled_page2) {
                    style_page2 = levelStyle;
                    text_page2 = num_page2;
                }
                else {
                    style_page2 = lockedTileStyle;
                }
                
                float delta_page2 = (2 - currentPage) * Screen.width + delta;
                float cPosX_page2 = delta_page2 + Screen.width * (0.025f + 0.25f * i);
                float cPosy_page2 = Screen.height * (0.2f + 0.2f * j);
                
                placeTile(cPosX_page2, cPosy_page2, text_page2, style_page2, num_page2, enabled_page2);
                placeBadge(cPosX_page2, cPosy_page2, num_page2);
                
                int text_page3 = 0;
                int num_page3 = getLabel(3, num);
                
                GUIStyle style_page3 = new GUIStyle();
                
                bool enabled_page3 = num_page3 <= nextPlayLevel;
                if (enabled_page3) {
                    style_page3 = levelStyle;
                    text_page3 = num_page3;
                }
                else {
                    style_page3 = lockedTileStyle;
                }
                
                float delta_page3 = (3 - currentPage) * Screen.width + delta;
                float cPosX_page3 = delta_page3 + Screen.width * (0.025f + 0.25f * i);
                float cPosy_page3 = Screen.height * (0.2f + 0.2f * j);
                placeTile(cPosX_page3, cPosy_page3, text_page3, style_page3, num_page3, enabled_page3);
                placeBadge(cPosX_page3, cPosy_page3, num_page3);
            }
        }
        
        // Back button in the top-left corner.
        if (GUI.Button(new Rect(Screen.width * 0.025f, Screen.height * 0.025f, Screen.width * 0.2f, Screen.width * 0.2f), "", backButtonStyle)) {
            Application.LoadLevel("MainMenu");
        }
        
        // The left arrow is hidden on page 1 and the right arrow on page 3, the last.
        if (currentPage != 1) {
        if (GUI.Button(new Rect(Screen.width * 0.025f, Screen.height * 0.76f, Screen.width * 0.2f, Screen.width * 0.2f), "", leftButtonStyle)) {
                audioFactory.playButtonPress(AudioFactory.BUTTON_CLICK);
                // Starts a slide; the tile loop in OnGUI moves the pages and changes currentPage
                // when it finishes.
                movePage = -1;
            }
        }
        
        if (currentPage != 3) {
            if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.76f, Screen.width * 0.2f, Screen.width * 0.2f), "", rightButtonStyle)) {
                audioFactory.playButtonPress(AudioFactory.BUTTON_CLICK);
                movePage = 1;
            }
        }
        
        if (startLoading) {
            // Spinner drawn over the tiles while the game scene is pending; Update advances
            // loadingIndex.
            GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.width * 0.4f),
                        loadingTextures[loadingIndex],
                        ScaleMode.StretchToFill, true, 0);
        }
    }
    
    void OnDestroy() {
        // Hides and frees the banner created in Start when the menu is destroyed.
        if (bannerView != null) {
            bannerView.Hide();
            bannerView.Destroy();
        }
    }
}
