/*
 * Runs the main menu as a screen scaled from an 800x480 design layout. Start loads button and
 * background art from Resources and computes each rectangle once. OnGUI then draws either the
 * about screen or the main menu, depending on the showAbout flag. Pressing Escape in Update sets
 * Isdialog, which makes showGUI draw a quit confirmation over the menu; its yes button quits the
 * application and its no button closes the dialog.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuNew : MonoBehaviour
{
    [NonSerialized]
    public static bool isMenuAds = true;

    public Texture2D backgroundScreen1;
    public Texture2D backgroundScreen;
    public Texture2D backgroundScreen2;
    public Texture2D backgroundScreen3;
    public Texture2D logo;
    public Texture2D logo1;
    public Texture2D bottomLine;
    public Texture2D aboutUs;
    public GUIStyle playStyle;
    public GUIStyle rateStyle;
    public GUIStyle moreStyle;
    public Texture2D dialogframe;
    public GUIStyle yes;
    public GUIStyle no;
    public GUIStyle aboutStyle;
    public GUIStyle exitStyle;
    public GUIStyle backStyle;
    public Rect backgroundScreenPos1;
    public Rect backgroundScreenPos;
    public Rect backgroundScreenPos3;
    public Rect logoPos;
    public Rect logoPos1;
    public Rect bottomLinePos;
    public Rect menuPos;
    public Rect playPos;
    public Rect ratePos;
    public Rect morePos;
    public Rect aboutCPos;
    public Rect exitPos;
    public Rect aboutPos;
    public Rect backPos;
    /// <summary>
    /// Covers the whole design canvas from the origin, so coordinates inside the dialog group match
    /// screen coordinates.
    /// </summary>
    private Rect GroupRect;
    public bool showAbout;
    public bool isDeathAds;
    /// <summary>
    /// Set by Escape and cleared by the dialog's no button. While it is true, showGUI also draws
    /// the quit confirmation.
    /// </summary>
    public bool Isdialog;

    public MainMenuNew() => this.isDeathAds = true;

    /// <summary>
    /// Rectangles are computed only here, so if the screen size changes after Start the layout
    /// stays at the old scale.
    /// </summary>
    public virtual void Start()
    {
        
       
        backgroundScreen1 = (Texture2D) Resources.Load("MainMenu/bg");
        backgroundScreen = (Texture2D) Resources.Load("LevelsMenu/background");

        backgroundScreen3 = (Texture2D) Resources.Load("popup");
        aboutUs = (Texture2D) Resources.Load("splash");
        dialogframe = (Texture2D) Resources.Load("dialog_frame");
        playStyle.normal.background = (Texture2D) Resources.Load("MainMenu/Start-off");
        playStyle.hover.background = (Texture2D) Resources.Load("MainMenu/Start-on");
        playStyle.active.background = (Texture2D) Resources.Load("MainMenu/Start-on");   
        rateStyle.normal.background = (Texture2D) Resources.Load("MainMenu/rate-off");
        rateStyle.hover.background = (Texture2D) Resources.Load("MainMenu/rate-on");
        rateStyle.active.background = (Texture2D) Resources.Load("MainMenu/Srate-on");
        
      
        
        moreStyle.normal.background = (Texture2D) Resources.Load("MainMenu/more-games_off");
        moreStyle.hover.background = (Texture2D) Resources.Load("MainMenu/more-games_on");
        moreStyle.active.background = (Texture2D) Resources.Load("MainMenu/more-games_on");
        yes.normal.background = (Texture2D) Resources.Load("yes");
        yes.hover.background = (Texture2D) Resources.Load("yes-on");
        yes.active.background = (Texture2D) Resources.Load("yes-on");
       
        no.normal.background = (Texture2D) Resources.Load("no");
        no.hover.background = (Texture2D) Resources.Load("no-on");
        no.active.background = (Texture2D) Resources.Load("no-on");
       
        
        aboutStyle.normal.background = (Texture2D) Resources.Load("MainMenu/about_off");
        aboutStyle.hover.background = (Texture2D) Resources.Load("MainMenu/about_on");
        aboutStyle.active.background = (Texture2D) Resources.Load("MainMenu/Sabout_on");
       
        backStyle.normal.background = (Texture2D) Resources.Load("back");
        backStyle.hover.background = (Texture2D) Resources.Load("back-on");
        backStyle.active.background = (Texture2D) Resources.Load("back-on");
      
        
        backgroundScreenPos1 = new Rect(0, 0, GetWidth(800), GetHeight(480));
        backgroundScreenPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
        backgroundScreenPos3 = new Rect(0, 0, GetWidth(800), GetHeight(480));
        // For example, at 1600x960 playPos starts at (800, 620) and is 360 by 360 pixels.
        playPos = new Rect(GetWidth(400), GetHeight(310), GetWidth(180), GetHeight(180));
        ratePos = new Rect(GetWidth(157), GetHeight(150), GetWidth(250), GetHeight(59));
        morePos = new Rect(GetWidth(155), GetHeight(377), GetWidth(150), GetHeight(73));
        aboutPos = new Rect(GetWidth(600), GetHeight(310), GetWidth(180), GetHeight(180));
        this.GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
        this.exitPos = new Rect(GetWidth(185), this.GetHeight(220), this.GetWidth(75), this.GetHeight(55));
        this.aboutCPos = new Rect(0, 0, this.GetWidth(800), this.GetHeight(480));
        backPos = new Rect(GetWidth(10), GetHeight(438), GetWidth(104), GetHeight(40));
    }

    public virtual void loadDisplayAd()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape))
            return;
        this.Isdialog = true;
    }

    /// <summary>
    /// Only one of the two screens is drawn per GUI pass, so the main menu buttons do not respond
    /// while the about screen is shown.
    /// </summary>
    public virtual void OnGUI()
    {
        if (showAbout)
            showAboutWindow();
        else
            showGUI();
    }

    public virtual void showGUI()
    {
        GUI.DrawTexture(backgroundScreenPos1, backgroundScreen1);
        if (GUI.Button(playPos, string.Empty, playStyle))
            Application.LoadLevel("LevelsMenu");
        if (GUI.Button(ratePos, string.Empty, rateStyle))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordaza.city.cargo.transporter");
            print("rateeeeee");
        }
        if (GUI.Button(morePos, string.Empty, moreStyle))
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Publisher");
            print("moreeee");
        }
        if (GUI.Button(aboutPos, string.Empty, aboutStyle))
            showAbout = true;
        // exitStyle gets no textures in Start, so this button shows whatever the Inspector
        // assigned, and clicking it changes nothing.
        if (GUI.Button(exitPos, string.Empty, exitStyle))
        {
        }
        // The dialog is drawn after the menu buttons so it appears on top of them.
        if (!Isdialog)
            return;
        GUI.BeginGroup(GroupRect);
        GUI.DrawTexture(backgroundScreenPos3, backgroundScreen3);
        GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(100), GetWidth(420), GetHeight(200)), dialogframe);
        if (GUI.Button(new Rect(GetWidth(200), GetHeight(250), GetWidth(110), GetHeight(105)), string.Empty, yes))
            Application.Quit();
        if (GUI.Button(new Rect(GetWidth(450), GetHeight(250), GetWidth(110), GetHeight(105)), string.Empty, no))
            Isdialog = false;
        GUI.EndGroup();
    }

    public virtual void showAboutWindow()
    {
        GUI.DrawTexture(aboutCPos, aboutUs);
        if (GUI.Button(backPos, string.Empty, backStyle))
            showAbout = false;
    }

    /// <summary>
    /// This version takes a float, so the percent keeps its fraction: GetHeight(130) on a
    /// 960-pixel-tall screen gives exactly 260.
    /// </summary>
    public virtual int GetHeight(float value)
    {
        float percent = value * 100 / 480;
        return (int) ((double) Screen.height * percent / 100);
    }

    public virtual int GetWidth(float value)
    {
        float percent = value * 100 / 800;
        return (int) ((double) Screen.width * percent / 100);
    }

    /// <summary>
    /// Draws a two-button dialog over the whole screen: yes loads MainMenu and no reloads the
    /// current scene by name. GUI calls only work during OnGUI, so this has to be called from
    /// there.
    /// </summary>
    public virtual void dialog()
    {
        print("dialog");
        GUI.BeginGroup(GroupRect);
        GUI.DrawTexture(backgroundScreenPos3, backgroundScreen3);
        GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(400), GetHeight(440)), dialogframe);
        if (GUI.Button(new Rect(GetWidth(260), GetHeight(340), GetWidth(215), GetHeight(60)), string.Empty, yes))
            Application.LoadLevel("MainMenu");
        if (GUI.Button(new Rect(GetWidth(275), GetHeight(250), GetWidth(215), GetHeight(60)), string.Empty, no))
            Application.LoadLevel(Application.loadedLevelName);
        GUI.EndGroup();
    }
}
