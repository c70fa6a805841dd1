/*
 * Draws a level-select screen, scaled from an 800x480 design layout to the actual screen. Start
 * loads button art from Resources into the GUIStyles and marks level 1 unlocked in PlayerPrefs.
 * OnGUI then runs on each GUI event, drawing the frame and calling MapMenu, which places the level
 * buttons through createLevelItem. createLevelItem reads each level's PlayerPrefs flag, stores the
 * result in the shared isLocked field, and loads the level scene when an unlocked button is
 * clicked. The back button and the Escape key both call the ad wrapper and return to the MainMenu
 * scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelsMenuScript : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by every instance and persists across scene loads.
    /// </summary>
    [NonSerialized]
    public static bool isMenuAds = true;

    public GUISkin newSkin;
    public Texture2D MenuBackgroundTexture;
    public Rect levelFramePos;
    public Rect menuPos;
    public Texture2D levelFrame;
    public GUITexture gui_Texture;
    public GUIStyle level1Texture;
    public GUIStyle level2Texture;
    public GUIStyle level3Texture;
    public GUIStyle level4Texture;
    public GUIStyle level5Texture;
    public GUIStyle level6Texture;
    public GUIStyle level7Texture;
    public GUIStyle level8Texture;
    public GUIStyle level9Texture;
    public GUIStyle level10Texture;
    public GUIStyle level11Texture;
    public GUIStyle level12Texture;
    public GUIStyle level13Texture;
    public GUIStyle level14Texture;
    public GUIStyle level15Texture;
    public GUIStyle level16Texture;
    public GUIStyle level17Texture;
    public GUIStyle level18Texture;
    public GUIStyle level19Texture;
    public GUIStyle level20Texture;
    public GameObject loadingAd;
    /// <summary>
    /// Screen size, cached at construction and read again in Start after the landscape orientation
    /// is requested.
    /// </summary>
    private float w;
    private float h;
    public GUIStyle buttonStyle;
    public GUIStyle backButtonStyle;
    public GUIStyle play;
    public GUIStyle backgroundTexture;
    public Texture StarTexture;
    public Texture StarActiveTexture;
    public Texture LevelLockedTexture;
    public Texture LoadingLevelTexture;
    private AsyncOperation asyncOperation;
    /// <summary>
    /// Set together with each scene load request, so OnGUI draws the loading texture on the GUI
    /// passes after the click.
    /// </summary>
    private bool isLoadingLevel;
    public bool isDeathAds;
    /// <summary>
    /// Chooses which block of level buttons MapMenu draws: 1 shows levels 1 to 8, 2 shows levels 11
    /// to 20, and any other value draws neither block.
    /// </summary>
    public int Page;
    public GUIStyle NextStyle;
    public GUIStyle BackStyle;
    public GUIStyle labels;
    /// <summary>
    /// Written by each createLevelItem call and read by the fixed level 2 to 8 buttons in MapMenu,
    /// so it holds the result for the most recently checked level.
    /// </summary>
    public bool isLocked;

    /// <summary>
    /// Screen.width and Screen.height are read here, before Start changes the orientation. Page
    /// starts at 1 so the first block of levels is shown.
    /// </summary>
    public LevelsMenuScript()
    {
        this.w = Screen.width;
        this.h = Screen.height;
        isDeathAds = true;
        Page = 1;
    }

    /// <summary>
    /// Loads every texture by its Resources path and sets up the layout. A missing path makes
    /// Resources.Load return null, and the cast passes that null through, so that style or texture
    /// is left empty.
    /// </summary>
    public virtual void Start()
    {
        backButtonStyle.normal.background = (Texture2D) Resources.Load("LevelsMenu/back-off");
        backButtonStyle.hover.background = (Texture2D) Resources.Load("LevelsMenu/back-on");
        backButtonStyle.active.background = (Texture2D) Resources.Load("LevelsMenu/back-on");
        
        
        play.normal.background = (Texture2D) Resources.Load("MainMenu/Start-off");
        play.hover.background = (Texture2D) Resources.Load("MainMenu/Start-on");
        play.active.background = (Texture2D) Resources.Load("MainMenu/Start-on");
        // Only the styles for levels 1 to 8 get textures here; the level 11 to 20 styles keep
        // whatever the Inspector holds.
        level1Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level1");
        level1Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level1-ON");
        level1Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level1-ON");
        level2Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level2");
        level2Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level2-ON");
        level2Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level2-ON");
        level3Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level3");
        level3Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level3-ON");
        level3Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level3-ON");
        level4Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level4");
        level4Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level4-ON");
        level4Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level4-ON");
        level5Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level5");
        level5Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level5-ON");
        level5Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level5-ON");
        level6Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level6");
        level6Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level6-ON");
        level6Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level6-ON");
        level7Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level7");
        level7Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level7-ON");
        level7Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level7-ON");
        level8Texture.normal.background = (Texture2D) Resources.Load("LevelsMenu/level8");
        level8Texture.hover.background = (Texture2D) Resources.Load("LevelsMenu/level8-ON");
        level8Texture.active.background = (Texture2D) Resources.Load("LevelsMenu/level8-ON");
        
       
        
        LoadingLevelTexture = (Texture) Resources.Load("loading");
        LevelLockedTexture = (Texture) Resources.Load("LevelsMenu/lock");
        levelFrame = (Texture2D) Resources.Load("bg_frame");
        StarTexture = (Texture) Resources.Load("off-stars");
        StarActiveTexture = (Texture) Resources.Load("on-stars");

   
        labels.normal.textColor = Color.yellow;
        // Divides the shorter screen side by 15, so an 800x480 screen gives a 32-point label font.
        labels.fontSize = GetFontSize(15);
        labels.alignment = TextAnchor.MiddleCenter;
        labels.font = (Font) Resources.Load("28 Days Later_0");

        // Both rects span the whole screen, because GetWidth(800) and GetHeight(480) map the full
        // design canvas to exactly Screen.width and Screen.height.
        menuPos = new Rect(0, 0, GetWidth(800), this.GetHeight(480));
        levelFramePos = new Rect(0, 0, GetWidth(800), this.GetHeight(480));
        
        // The cached w and h are read again after the orientation request.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        this.w = Screen.width;
        this.h = Screen.height;
        // Level 1 is unlocked on every visit. createLevelItem treats a zero or missing
        // LockedLevelN key as locked, because GetInt returns 0 for a key that is absent.
        PlayerPrefs.SetInt("LockedLevel1", 1);
        PlayerPrefs.Save();

    }

    public virtual void Update()
    {
        // Escape follows the same path as the back button: show an ad, load the next one, then
        // return to the main menu.
        if (!Input.GetKeyDown(KeyCode.Escape)) return;
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Called from OnGUI on every GUI event, so all buttons are rebuilt on each pass and GUI.Button
    /// reports a click on the pass that handles the mouse release.
    /// </summary>
    public virtual void MapMenu()
    {
        gui_Texture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // The button is square, since its width and height are both 8% of Screen.width. A click
        // only ever sets Page to 1.
        if (GUI.Button(new Rect(0.02f * Screen.width, 0.86f * Screen.height, 0.08f * Screen.width, 0.08f * Screen.width), string.Empty, NextStyle))
            Page = 1;
        if (Page == 1)
        {
            // Positions and sizes are in 800x480 design units. For example, at 1600x960,
            // GetWidth(120) becomes 240 pixels.
            createLevelItem(1, GetWidth(120), GetHeight(130), GetWidth(80), GetHeight(80), level1Texture);
            createLevelItem(2, this.GetWidth(280), this.GetHeight(130), this.GetWidth(80), this.GetHeight(80), level2Texture);
            createLevelItem(3, this.GetWidth(430), this.GetHeight(130), this.GetWidth(80), this.GetHeight(80), level3Texture);
            createLevelItem(4, this.GetWidth(600), this.GetHeight(130), this.GetWidth(80), this.GetHeight(80), level4Texture);
            createLevelItem(5, this.GetWidth(210), this.GetHeight(235), this.GetWidth(80), this.GetHeight(80), level5Texture);
            createLevelItem(6, this.GetWidth(360), this.GetHeight(235), this.GetWidth(80), this.GetHeight(80), level6Texture);
            createLevelItem(7, this.GetWidth(520), this.GetHeight(235), this.GetWidth(80), this.GetHeight(80), level7Texture);
            createLevelItem(8, this.GetWidth(670), this.GetHeight(235), this.GetWidth(80), this.GetHeight(80), level8Texture);
        }
        if (Page == 2)
        {
            // The second page uses larger 100x150 buttons in two rows of five. Levels 9 and 10
            // have no button in either block.
            createLevelItem(11, this.GetWidth(50), this.GetHeight(40), this.GetWidth(100), this.GetHeight(150), level11Texture);
            createLevelItem(12, this.GetWidth(200), this.GetHeight(40), this.GetWidth(100), this.GetHeight(150), level12Texture);
            createLevelItem(13, this.GetWidth(350), this.GetHeight(40), this.GetWidth(100), this.GetHeight(150), level13Texture);
            createLevelItem(14, this.GetWidth(500), this.GetHeight(40), this.GetWidth(100), this.GetHeight(150), level14Texture);
            createLevelItem(15, this.GetWidth(650), this.GetHeight(40), this.GetWidth(100), this.GetHeight(150), level15Texture);
            createLevelItem(16, this.GetWidth(50), this.GetHeight(240), this.GetWidth(100), this.GetHeight(150), level16Texture);
            createLevelItem(17, this.GetWidth(200), this.GetHeight(240), this.GetWidth(100), this.GetHeight(150), level17Texture);
            createLevelItem(18, this.GetWidth(350), this.GetHeight(240), this.GetWidth(100), this.GetHeight(150), level18Texture);
            createLevelItem(19, this.GetWidth(500), this.GetHeight(240), this.GetWidth(100), this.GetHeight(150), level19Texture);
            createLevelItem(20, this.GetWidth(650), this.GetHeight(240), this.GetWidth(100), this.GetHeight(150), level20Texture);
        }
       
        // These buttons reuse the Page 1 rectangles and are drawn whatever Page is. They load
        // scenes by name rather than by build index, and each click spawns the loadingAd prefab
        // before the load. Level 1 has no lock check.
        if (GUI.Button(new Rect(this.GetWidth(120), this.GetHeight(130), this.GetWidth(80), this.GetHeight(80)), string.Empty, level1Texture))
        {
            
            Instantiate(this.loadingAd);
            this.isLoadingLevel = true;
            Application.LoadLevel("level1");
        }
        
        // Because GUI.Button comes first in the &&, the button is still drawn and takes the click
        // when isLocked is true; only the scene load is skipped.
        if (GUI.Button(new Rect(this.GetWidth(280), this.GetHeight(130), this.GetWidth(80), this.GetHeight(80)), string.Empty, level2Texture) && !this.isLocked)
        {
            Instantiate(this.loadingAd);
            Application.LoadLevel("level2");
            this.isLoadingLevel = true;
        }
        
        if (GUI.Button(new Rect(this.GetWidth(430), this.GetHeight(130), this.GetWidth(80), this.GetHeight(80)), string.Empty, level3Texture) && !this.isLocked)
        {
            Instantiate(this.loadingAd);
            this.isLoadingLevel = true;
            Application.LoadLevel("level3");
        }
        if (GUI.Button(new Rect(this.GetWidth(600), this.GetHeight(130), this.GetWidth(80), this.GetHeight(80)), string.Empty, level4Texture) && !this.isLocked)
        {
            Instantiate(this.loadingAd);
            this.isLoadingLevel = true;
            Application.LoadLevel("level4");
        }
        if (GUI.Button(new Rect(this.GetWidth(210), this.GetHeight(235), this.GetWidth(80), this.GetHeight(80)), string.Empty, level5Texture) && !this.isLocked)
        {
            Instantiate(this.loadingAd);
            this.isLoadingLevel = true;
            Application.LoadLevel("level5");
        }
        if (GUI.Button(new Rect(this.GetWidth(360), this.GetHeight(235), this.GetWidth(80), this.GetHeight(80)), string.Empty, level6Texture) && !this.isLocked)
        {
            Instantiate(this.loadingAd);
            this.isLoadingLevel = true;
            Application.LoadLevel("level6");
        }
        if (GUI.Button(new Rect(this.GetWidth(520), this.GetHeight(235), this.GetWidth(80), this.GetHeight(80)), string.Empty, level7Texture) && !this.isLocked)
        {
            Instantiate(this.loadingAd);
            this.isLoadingLevel = true;
            Application.LoadLevel("level7");
        }
        if (GUI.Button(new Rect(this.GetWidth(670), this.GetHeight(235), this.GetWidth(80), this.GetHeight(80)), string.Empty, level8Texture) && !this.isLocked)
        {
            Instantiate(this.loadingAd);
            this.isLoadingLevel = true;
            Application.LoadLevel("level8");
        }
        
        
        // Takes the same ad-then-MainMenu path as Escape in Update.
        if (GUI.Button(new Rect(this.GetWidth(25), this.GetHeight(300), this.GetWidth(180), this.GetHeight(180)), string.Empty, backButtonStyle))
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
            Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Draws one level button, plus a small lock badge when the level is locked. The lock state
    /// comes from the PlayerPrefs key LockedLevel followed by the number, so level 5 reads
    /// LockedLevel5, where 0 or a missing key means locked.
    /// </summary>
    public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle levelTexture)
    {
        if (PlayerPrefs.GetInt("LockedLevel" + level) == 0)
            isLocked = true;
        else
            isLocked = false;
        Rect position = new Rect(x, y, w, h);
       
            // An unlocked click loads the scene whose build index equals the level number.
            if (GUI.Button(position, string.Empty, levelTexture) && !isLocked)
            {
                isLoadingLevel = true;
                Application.LoadLevel(level);
            }

        if (isLocked)
        {
            // The shared buttonStyle background is set to the lock image on each call. The badge
            // sits 65 design units right of and 10 above the button's corner, and clicking it does
            // nothing.
            buttonStyle.normal.background = (Texture2D) LevelLockedTexture;
            if (GUI.Button(new Rect(x + GetWidth(65), y + GetHeight(-10), GetWidth(50), GetHeight(50)), string.Empty, buttonStyle))
            {
            }
            
        }

    }

    /// <summary>
    /// Coroutine that starts an asynchronous load by build index. After each yielded frame, it
    /// writes the operation's progress into the _Progress float on the material of the object named
    /// ProgressBar, so it relies on that object existing and having a Renderer.
    /// </summary>
    public virtual IEnumerator startLevel(int level)
    {
        asyncOperation = Application.LoadLevelAsync(level);
        while (!asyncOperation.isDone)
        {
            yield return null;
            GameObject progressBar = GameObject.Find("ProgressBar");
            progressBar.GetComponent<Renderer>().material.SetFloat("_Progress", asyncOperation.progress);
        }
    }

    public virtual void OnGUI()
    {
        // The frame is drawn before the skin is set and before MapMenu runs, so the buttons render
        // over it.
        GUI.DrawTexture(levelFramePos, levelFrame);
        GUI.skin = newSkin;
        if (isLoadingLevel)
            GUI.DrawTexture(new Rect(GetWidth(300), GetHeight(410), GetWidth(150), GetHeight(33)), LoadingLevelTexture);
        MapMenu();
    }

    public virtual int GetFontSize(float Ratio)
    {
        return (int) (Mathf.Min((float) Screen.width, (float) Screen.height) / Ratio);
    }

    public virtual int GetHeight(int value)
    {
        // The percent is computed with integer math and truncates before scaling. GetHeight(130)
        // gives 13000/480 = 27, so on a 960-pixel-tall screen the result is 259 rather than 260.
        int percent = value * 100 / 480;
        return (int) ((double) Screen.height * percent / 100);
    }

    public virtual int GetWidth(float value)
    {
        // Float math keeps the fraction here: GetWidth(280) is 35 percent, which is 560 pixels on
        // a 1600-wide screen.
        float percent = value * 100 / 800;
        return (int) ((double) Screen.width * percent / 100);
    }
}
