/*
 * Runs the HUD of a level built on GUITexture and OnGUI: a pause menu, a countdown timer and, in a
 * scene whose name is six characters ending in "1", a tutorial of sliding hint textures. Awake
 * disables the Levelfail component found by name, and Start copies the inspector target time and
 * score into statics and scales the help, pause and control textures to the screen. Update drives
 * the hints from the static count and isboost and passes taps to clickcontrol, which hit-tests
 * named textures. The pause button in OnGUI tweens the menu in and freezes time a second later;
 * Pausecontinue reverses this.
 */
using UnityEngine;

public class Leveltarget : MonoBehaviour
{

    /// <summary>
    /// Static, so the value set by Pausereplay is still there when the reloaded scene's Awake runs.
    /// </summary>
    public static bool isreset;
    /// <summary>
    /// Shared pause flag: OnGUI sets it and Pausecontinue clears it, and both the hint textures and
    /// the timer label follow it.
    /// </summary>
    public static bool ispaused;

    public Transform Pausesetup;
    public int Score;
    /// <summary>
    /// Static copy of Score made in Start, so it can be read without a reference to this component;
    /// Timetoassign does the same for Targettime.
    /// </summary>
    public static int Scoretoassign;
    /// <summary>
    /// Update plays the boost hint in and out once when this is true and then clears it.
    /// </summary>
    public static bool isboost;
    /// <summary>
    /// Tutorial step that Update reads to choose which hint to slide; Start resets it to 0.
    /// </summary>
    public static int count;
    public int Targettime;
    public static int Timetoassign;
    private GameObject helpobj;
    public static int levelcount;
    public AudioClip[] Audiosounds;
    RaycastHit hit;

    Ray ray;

    public static bool skipIt;
    #region styling

    /// <summary>
    /// Filled in Awake by GameObject.Find, which finds only active objects, so the Levelfail object
    /// must be active when this level loads.
    /// </summary>
    public static GameObject Levelfailobj = null;

    	
    private GUIStyle style = new GUIStyle();
    private GUIStyle myStyle = new GUIStyle();
    private Texture2D pausetex;
    private int targetseconds;
    /// <summary>
    /// Holds Time.time from the last ResetTimer call, and the countdown is measured from it.
    /// Time.time keeps running from game start, so a value set before a scene reload is still valid
    /// after it.
    /// </summary>
    public static float startTime = 0f;
    /// <summary>
    /// Seconds left on the countdown; it goes negative once the target time has passed.
    /// </summary>
    public static float restSeconds = 0f;
    public static int roundedRestSeconds;
    private int displaySeconds = 0;
    private int displayMinutes = 0;
    /// <summary>
    /// Start copies Targettime here, and OnGUI subtracts the elapsed time from it.
    /// </summary>
    private float countDownSeconds = 0;
    public static int counttimer;
    private string text;
    private Font myFont;


    #endregion

    void Awake()
    {
        Levelfailobj = GameObject.Find("Levelfail");
        // While the component is disabled its Update does not run, so its tap handling stays off
        // until something enables it again.
        Levelfailobj.GetComponent<Levelfail>().enabled = false;
        if (isreset)
        {
            // Runs when the level was reloaded by the pause menu's replay, restarting the
            // countdown in this scene's Awake.
            ResetTimer();
        }
    }

    void Start()
    {
        myFont = Resources.Load("calibrib") as Font;
        isboost = false;
        count = 0;
        GetComponent<AudioSource>().Play();
        Timetoassign = Targettime;
        countDownSeconds = Timetoassign;
        Scoretoassign = Score;
        ispaused = false;
        pausetex = Resources.Load("Pause") as Texture2D;
        // Substring(5) keeps everything after the fifth character, so a scene named Level1 gives
        // "1"; a name shorter than five characters makes Substring throw.
        if (Application.loadedLevelName.Substring(5) == "1")
        {
            helpobj = GameObject.Find("Helptextures");

            foreach (Transform child in helpobj.transform)
            {
                // buttoncalculations receives each texture's inset size and a 1280 by 720
                // reference and leaves its result in Guitexscale.widthDivisor and heightDivisor.
                // Both new sides are then divided from Screen.width, so they follow screen width
                // alone.
                Guitexscale
                    .buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
                child
                    .GetComponent<GUITexture>()
                    .pixelInset =
                    new Rect(0, 0, Screen.width / Guitexscale.widthDivisor, Screen.width / Guitexscale.heightDivisor);
            }
        }

        foreach (Transform child in Pausesetup)
        {
            Guitexscale
                .buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
            child
                .GetComponent<GUITexture>()
                .pixelInset =
                new Rect(0, 0, Screen.width / Guitexscale.widthDivisor, Screen.width / Guitexscale.heightDivisor);
        }

        // Controls and each of its children need a GUITexture; otherwise GetComponent returns null
        // and the pixelInset access throws.
        foreach (Transform child in GameObject.Find("Controls").transform)
        {
            Guitexscale
               .buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
            child.GetComponent<GUITexture>()
               .pixelInset =
               new Rect(0, 0, Screen.width / Guitexscale.widthDivisor, Screen.width / Guitexscale.heightDivisor);
        }
    }


    void Update()
    {
        // The tutorial runs only in level "1" and only after Introcam.isskiped is set.
        if (Application.loadedLevelName.Substring(5) == "1")
        {
            if (Introcam.isskiped)
            {
                // Each step slides the previous hint down to y -1.5 and the next one in; the
                // request repeats on every frame while count holds that step.
                if (count == 0)
                {
                    iTween.MoveTo(GameObject.Find("Accelhelp"), iTween.Hash("y", 0.25,
                              "time", 0.5f,
                              "delay", 2,
                              "easeType", "easeOutExpo"));
                }
                if (count == 1)
                {
                    iTween.MoveTo(GameObject.Find("Accelhelp"), iTween.Hash("y", -1.5f, "time", 0.5f, "delay", 0.5f,
                        "easeType", "easeInExpo"));

                    iTween.MoveTo(GameObject.Find("Brakehelp"), iTween.Hash("y", 0.05, "time", 0.5f, "delay", 1,
                        "easeType", "easeOutExpo"));
                }
                if (count == 2)
                {
                    iTween.MoveTo(GameObject.Find("Brakehelp"), iTween.Hash("y", -1.5f,
                              "time", 0.5f,
                              "delay", 0.5,
                              "easeType", "easeInExpo"));
                    iTween.MoveTo(GameObject.Find("Righthelp"), iTween.Hash("y", 0.25,
                              "time", 0.5f,
                              "delay", 1,
                              "easeType", "easeOutExpo"));
                }
                if (count == 3)
                {
                    iTween.MoveTo(GameObject.Find("Righthelp"), iTween.Hash("y", -1.5f,
                              "time", 0.5f,
                              "delay", 0.5,
                              "easeType", "easeInExpo"));
                    iTween.MoveTo(GameObject.Find("Lefthelp"), iTween.Hash("y", 0.05,
                              "time", 0.5f,
                              "delay", 1,
                              "easeType", "easeOutExpo"));
                }
                if (count == 4)
                {
                    iTween.MoveTo(GameObject.Find("Lefthelp"), iTween.Hash("y", -1.5,
                              "time", 0.5f,
                              "delay", 0.5,
                              "easeType", "easeInExpo"));
                }
                // Two tweens are set on one object: it slides in after 0.5 s and out after 4.5 s.
                // The flag is then cleared, so this runs once each time it is set.
                if (isboost)
                {
                    iTween.MoveTo(GameObject.Find("Boosthelp"), iTween.Hash("y", 0.25f,
                              "time", 0.5f,
                              "delay", 0.5,
                              "easeType", "easeOutExpo"));

                    iTween.MoveTo(GameObject.Find("Boosthelp"), iTween.Hash("y", -1.5f, "time", 0.5f, "delay", 4.5,
                        "easeType", "easeInExpo"));
                    isboost = false;
                }

                // Help textures are shown during play and hidden while paused.
                if (!ispaused)
                {
                    foreach (Transform child in GameObject.Find("Helptextures").transform)
                    {
                        child.GetComponent<GUITexture>().enabled = true;
                    }
                }
                if (ispaused)
                {
                    foreach (Transform child in GameObject.Find("Helptextures").transform)
                    {
                        child.GetComponent<GUITexture>().enabled = false;
                    }
                }


            }
        }
        // Taps are ignored while the more-games screen is showing.
        if (Input.GetMouseButtonDown(0) && !gameConfigs.ismoreGamesShowing)
        {
            clickcontrol(Input.mousePosition);
        }

    }

    /// <summary>
    /// Turns the source back on and plays the second clip, so Audiosounds needs at least two
    /// entries.
    /// </summary>
    void Changeclip()
    {
        print("executing");
        GetComponent<AudioSource>().enabled = true;
        GetComponent<AudioSource>().clip = Audiosounds[1];
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Each button is tested with its own if, so a point inside two screen rects runs both
    /// branches. Every named object must exist and be active, or Find returns null and the test
    /// throws.
    /// </summary>
    void clickcontrol(Vector2 pos)
    {

        if (GameObject.Find("LevelReplay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {

            Application.LoadLevel(Application.loadedLevelName);
            Time.timeScale = 1;
            skipIt = true;
            // Volume returns to 1 only when MuteMusic.IsMute is false, undoing the 0 set by Pause.
            if (!MuteMusic.IsMute)
            {
                AudioListener.volume = 1;
            }
        }

        if (GameObject.Find("LevelHome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Application.LoadLevel("Menu");
            Time.timeScale = 1;
            if (!MuteMusic.IsMute)
            {
                AudioListener.volume = 1;
            }
        }

        if (GameObject.Find("Pausehome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Application.LoadLevel("Menu");
            Time.timeScale = 1;
            if (!MuteMusic.IsMute)
            {
                AudioListener.volume = 1;
            }
        }

        if (GameObject.Find("Pausereplay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            // isreset and triggercheck.savepos are statics, so both outlive the reload; ResetTimer
            // runs now and again in the new scene's Awake.
            isreset = true;
            triggercheck.savepos = GameObject.Find("Playerpos").transform.position;
            Application.LoadLevel(Application.loadedLevelName);
            ResetTimer();
            Time.timeScale = 1;
            if (!MuteMusic.IsMute)
            {
                AudioListener.volume = 1;
            }
        }

        // Resume: timeScale must return to 1 here because Pause set it to 0, which would also
        // freeze the slide-out tweens; a Pause still waiting from a quick tap is called off.
        if (GameObject.Find("Pausecontinue").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            CancelInvoke("Pause");
            Time.timeScale = 1;
            ispaused = false;
            // Pausebg is stretched to full screen before it fades out.
            GameObject.Find("Pausebg").GetComponent<GUITexture>().pixelInset = new Rect(0,
                                                                                        0,
                                                                                        Screen.width,
                                                                                        Screen.height);
            iTween.FadeTo(GameObject.Find("Pausebg"), iTween.Hash("alpha", 0,
                                                                 "time", 0.1,
                                                                 "delay", 0.1,
                                                                  "easetype", "easeOutExpo"));
            iTween.FadeTo(GameObject.Find("Pausebox"), iTween.Hash("alpha", 0,
                                                                  "time", 0.1,
                                                                  "delay", 0.1,
                                                                   "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Pausehome"), iTween.Hash("x", 1.5,
                                                                   "time", 0.1,
                                                                   "delay", 0.1,
                                                                    "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Pausemoregames"), iTween.Hash("x", 1.5,
                                                                   "time", 0.1,
                                                                   "delay", 0.1,
                                                                    "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Pausereplay"), iTween.Hash("x", 1.5,
                                                                     "time", 0.1,
                                                                     "delay", 0.1,
                                                                      "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Pausesound"), iTween.Hash("x", 1.5,
                                                                     "time", 0.1,
                                                                     "delay", 0.1,
                                                                      "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("Pausecontinue"), iTween.Hash("x", 1.5,
                                                                       "time", 0.1,
                                                                       "delay", 0.1,
                                                                        "easetype", "easeOutExpo"));
            // Moves Controls back to the origin, undoing the shift to x 10 made when pausing.
            GameObject.Find("Controls").transform.position = new Vector3(0, 0, 0f);
            if (!MuteMusic.IsMute)
            {
                AudioListener.volume = 1;
            }
        }
    }

    void OnGUI()
    {
        if (!ispaused && !Motorcycle_Controller.crash)
        {
            // Screen.width is an int, so at a width of 1280 the button sits at x 1207.5 (1280 /
            // 1.06) and y 13 (integer 1280 / 96) and is 64 by 64.
            if (
                GUI.Button(
                    new Rect(
                        Screen.width / 1.06f,
                        Screen.width / 96,
                        Screen.width / 20,
                        Screen.width / 20), pausetex, style))
            {
                ispaused = true;
                // GUITextures sit in viewport space, where x runs from 0 to 1, so x 10 moves the
                // controls off screen and out of reach of taps.
                GameObject.Find("Controls").transform.position = new Vector3(10, 0, 0f);
                iTween.FadeTo(GameObject.Find("Pausebg"), iTween.Hash("alpha", 0.25,
                                    "time", 0.5f,
                                    "delay", 0.2,
                                       "easetype", "easeInExpo"));
                iTween.FadeTo(GameObject.Find("Pausebox"), iTween.Hash("alpha", 0.5,
                                                                  "time", 0.5f,
                                                                  "delay", 0.2,
                                                                       "easetype", "easeInExpo"));
                iTween.MoveTo(GameObject.Find("Pausehome"), iTween.Hash("x", 0.3,
                                                                   "time", 0.5f,
                                                                   "delay", 0.2,
                                                                   "easetype", "easeInExpo"));
                iTween.MoveTo(GameObject.Find("Pausemoregames"), iTween.Hash("x", 0.66,
                                                                   "time", 0.5f,
                                                                   "delay", 0.2,
                                                                   "easetype", "easeInExpo"));
                iTween.MoveTo(GameObject.Find("Pausereplay"), iTween.Hash("x", 0.41,
                                                                    "time", 0.5f,
                                                                     "delay", 0.2,
                                                                     "easetype", "easeInExpo"));
                iTween.MoveTo(GameObject.Find("Pausesound"), iTween.Hash("x", 0.54,
                                                                     "time", 0.5f,
                                                                      "delay", 0.2,
                                                                      "easetype", "easeInExpo"));
                iTween.MoveTo(GameObject.Find("Pausecontinue"), iTween.Hash("x", 0.28,
                                                                     "time", 0.5f,
                                                                      "delay", 0.2,
                                                                      "easetype", "easeInExpo"));
                // Invoke runs on scaled time; the tweens end after 0.2 + 0.5 = 0.7 s, so they
                // finish before Pause sets timeScale to 0 at 1 s.
                Invoke("Pause", 1);
            }
        }

        myStyle.font = myFont;
        myStyle.normal.textColor = Color.yellow;
        // Uses integer division: at a width of 1280 the font size is 42.
        myStyle.fontSize = Screen.width / 30;
        // The timer is not drawn after the finish or in a level whose name suffix is "0".
        if (!Finishblast.isfinished && Application.loadedLevelName.Substring(5) != "0")
        {
            if (!ispaused)
            {

                if (Introcam.nowstart)
                {

                    // Time.time is scaled time, so it stops while timeScale is 0 and the countdown
                    // stops with it. For example, a target of 120 with 30.4 s since startTime
                    // leaves 89.6, which shows as 01:30.
                    float guiTimer = (Time.time - startTime);
                    restSeconds = (countDownSeconds - guiTimer);
                    if (restSeconds == 60)
                    {

                    }
                    if (restSeconds == 0)
                    {

                    }
                    // Ceil rounds 4.2 seconds left to 5; at 125 seconds left the label reads
                    // 02:05. Abs keeps the label positive once time runs out, so 65 seconds over
                    // also shows 01:05.
                    roundedRestSeconds = Mathf.CeilToInt(restSeconds);
                    if (roundedRestSeconds == 0)
                    {

                    }
                    displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
                    displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
                    text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
                    GUI.Label(new Rect(Screen.width / 1.18f, Screen.width / 48, Screen.width / 3.5f, Screen.width / 3.5f), text, myStyle);

                }
            }
        }
    }

    /// <summary>
    /// Static, so the replay path can call it before the reload and Awake can call it afterwards.
    /// </summary>
    public static void ResetTimer()
    {
        startTime = Time.time;
    }
    /// <summary>
    /// Runs one second after the pause button is pressed, silencing all audio through the listener
    /// and stopping scaled time. Pausecontinue and every scene change in clickcontrol set timeScale
    /// back to 1.
    /// </summary>
    void Pause()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0f;
    }
}
