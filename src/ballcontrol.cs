/*
 * Runs the ball's game as a state machine on mode: 0 is the title menu, 1 a timed scored run, 2
 * the result screen and 3 untimed practice. The trigger callbacks here mark when the ball enters
 * or leaves the oozara, kozara or tyuzara objects, while TomekenF is set from tomekencont. In
 * modes 1 and 3, Kenda counts the frames the ball rests on a target and adds points once that
 * count reaches tomecounter. It then keeps a banner flag up for counter frames. OnGUI draws
 * whichever screen mode selects, using rectangles sized in Start, and the best score is kept in
 * PlayerPrefs under "high".
 */
using UnityEngine;

public class ballcontrol : MonoBehaviour
{

    public GameObject Target;
    Transform target;
    public GameObject oozara;
    public GameObject kozara;
    public GameObject tyuzara;

    /// <summary>
    /// Each xxxF flag means the ball is resting in that target; the matching xxxF2 flag means its
    /// points were given and its banner is showing.
    /// </summary>
    bool OzaraF = false;
    bool OzaraF2 = false;
    bool KozaraF = false;
    bool KozaraF2 = false;
    bool TyuzaraF = false;
    bool TyuzaraF2 = false;
    public bool TomekenF = false;
    bool TomekenF2 = false;

    /// <summary>
    /// Landings scored per target in the current run, listed on the result screen and cleared while
    /// mode is 0.
    /// </summary>
    int Ozaracount = 0;
    int Kozaracount = 0;
    int Tyuzaracount = 0;
    int Tomekencount = 0;

    /// <summary>
    /// counter is how many frames a banner stays up; count is the single frame counter all four
    /// banners share.
    /// </summary>
    public int counter;
    public int count;


    /// <summary>
    /// tomecount is frames spent in the current target, shared by every target; tomecounter is the
    /// frame count that earns the points. tomekencont also resets tomecount.
    /// </summary>
    public int tomecount = 0;
    public int tomecounter;

    public int score;
    public int highscore;

    public GUIStyle style1;

    public Texture2D titletex;
    public Texture2D Backgroundtex;
    public Texture2D Resulttex;
    public Texture2D kozaratex;
    public Texture2D ozaratex;
    public Texture2D tyuzaratex;
    public Texture2D tomekentex;
    public Texture2D Backtex;
    public Texture2D Scoretex;
    public Texture2D Practicetex;
    Rect ScoreRect;
    Rect PracticeRect;
    Rect ResultBackRect;
    Rect wazaRect;

    /// <summary>
    /// 0 menu, 1 timed run, 2 result, 3 practice; Update and OnGUI both switch on it.
    /// </summary>
    public int mode;


    /// <summary>
    /// Seconds left in a timed run, set from StartTime while on the menu.
    /// </summary>
    public float Timecount;
    public float StartTime;

    private Vector2 mousePos;

    void Start()
    {
        // Layout is computed once from the screen size, so later resizes do not move the buttons.
        wazaRect = new Rect(Screen.width / 2 - Screen.width / 3, Screen.height / 2 - Screen.height / 12, Screen.width / 1.5f, Screen.height / 5);
        ResultBackRect = new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 + Screen.height / 14 * 5, Screen.width / 3, Screen.height / 9);
        PracticeRect = new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 + Screen.height / 7, Screen.width / 3, Screen.height / 9);
        // Integer division applies: at 1920x1080 this gives x 640, y 540 + 154*2 = 848, size 640
        // by 120, below PracticeRect's 694 to 814, so the two never overlap.
        ScoreRect = new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 + Screen.height / 7 * 2, Screen.width / 3, Screen.height / 9);
        OzaraF = false;
        score = 0;
        mode = 0;
        // Font size follows width, e.g. 1920 / 15 = 128.
        style1.fontSize = Screen.width / 15;
    }

    void Update()
    {
        // Mass is forced to 5 every frame, overriding any value set elsewhere.
        this.rigidbody.mass = 5;
        // Input.mousePosition counts y from the bottom while GUI rects count from the top, so y is
        // flipped before the Contains tests.
        mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        switch (mode)
        {
            case 0:

                // Run state is cleared every frame on the menu so either mode starts from zero.
                score = 0;
                tomecount = 0;
                Timecount = StartTime;
                Ozaracount = 0;
                Kozaracount = 0;
                Tyuzaracount = 0;
                Tomekencount = 0;
                // Both checks read the same click; since the rectangles do not overlap, at most
                // one mode is picked.
                if (Input.GetMouseButtonDown(0))
                {
                    if (ScoreRect.Contains(mousePos)) { mode = 1; }
                }
                if (Input.GetMouseButtonDown(0))
                {
                    if (PracticeRect.Contains(mousePos)) { mode = 3; }
                }

                break;
            case 1:
                Kenda();
                style1.normal.textColor = Color.white;
                Timecount -= Time.deltaTime;
                // When time runs out the high score is written only if beaten; GetInt yields 0 for
                // a missing key, so any positive first score is saved. Timecount is clamped to 0
                // for the display.
                if (Timecount <= 0)
                {
                    highscore = PlayerPrefs.GetInt("high");
                    if (highscore < score)
                    {
                        PlayerPrefs.SetInt("high", score);
                    }
                    Timecount = 0;
                    mode = 2;
                }
                break;
            case 2:
                style1.normal.textColor = Color.black;
                // count is cleared here so banner timing restarts on the next run.
                count = 0;
                if (Input.GetMouseButtonDown(0))
                {
                    if (ResultBackRect.Contains(mousePos)) { mode = 0; }
                }
                break;

            case 3:
                // Practice scores the same way but has no timer; the back button returns to the
                // menu.
                Kenda();
                style1.normal.textColor = Color.white;
                if (Input.GetMouseButtonDown(0))
                {
                    if (ResultBackRect.Contains(mousePos)) { mode = 0; }
                }

                break;
        }


    }

    /// <summary>
    /// Entering a target trigger stops the ball dead and marks it resting; each target is tested on
    /// its own.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject == oozara)
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            OzaraF = true;
        }
        if (collision.gameObject == kozara)
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            KozaraF = true;
        }
        if (collision.gameObject == tyuzara)
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            TyuzaraF = true;
        }

    }

    /// <summary>
    /// Leaving resets tomecount, so points need a new full dwell; the xxxF2 banner flag is left for
    /// Kenda to expire.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {

        if (collision.gameObject == oozara)
        {
            OzaraF = false;
            tomecount = 0;
        }
        if (collision.gameObject == kozara)
        {
            KozaraF = false;
            tomecount = 0;
        }
        if (collision.gameObject == tyuzara)
        {
            TyuzaraF = false;
            tomecount = 0;
        }

    }

    /// <summary>
    /// Worked example with tomecounter 30 and counter 60: after 30 frames in oozara tomecount
    /// equals 30, adding 500 and raising OzaraF2; count then climbs each frame and on the 61st both
    /// flags drop and count returns to 0. The equality test gives the award once per dwell, and
    /// with OzaraF cleared tomecount stops growing until a new entry.
    /// </summary>
    void Kenda()
    {

        if (OzaraF == true)
        {
            tomecount++;
            if (tomecount == tomecounter)
            {
                OzaraF2 = true;
                // Points per target: oozara 500, kozara 700, tyuzara 1000, TomekenF 1500.
                score += 500;
                Ozaracount++;
            }
        }

        if (OzaraF2 == true)
        {
            count++;
            if (count > counter)
            {
                OzaraF = false;
                OzaraF2 = false;

                count = 0;
            }
        }

        if (KozaraF == true)
        {
            tomecount++;
            if (tomecount == tomecounter)
            {
                KozaraF2 = true;
                score += 700;
                Kozaracount++;
            }
        }

        if (KozaraF2 == true)
        {
            count++;
            if (count > counter)
            {
                KozaraF = false;
                KozaraF2 = false;
                count = 0;
            }
        }


        if (TyuzaraF == true)
        {
            tomecount++;
            if (tomecount == tomecounter)
            {
                TyuzaraF2 = true;
                score += 1000;
                Tyuzaracount++;
            }
        }

        if (TyuzaraF2 == true)
        {
            count++;
            if (count > counter)
            {
                TyuzaraF = false;
                TyuzaraF2 = false;
                count = 0;
            }
        }

        // TomekenF is raised and lowered by tomekencont, not by this class's triggers.
        if (TomekenF == true)
        {
            tomecount++;
            if (tomecount == tomecounter)
            {
                TomekenF2 = true;
                score += 1500;
                Tomekencount++;
            }
        }

        if (TomekenF2 == true)
        {
            count++;
            if (count > counter)
            {
                TomekenF = false;
                TomekenF2 = false;
                count = 0;
            }
        }
    }

    /// <summary>
    /// Apart from re-reading the high score in mode 2, this only draws from state that Update
    /// maintains.
    /// </summary>
    void OnGUI()
    {

        switch (mode)
        {
            case 0:
                GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 3, Screen.height / 7, Screen.width / 1.5f, Screen.height / 4), titletex);
                GUI.DrawTexture(PracticeRect, Practicetex);
                GUI.DrawTexture(ScoreRect, Scoretex);
                break;
            case 1:
                // Banners share wazaRect, so if several flags are up the one drawn last covers the
                // others.
                if (OzaraF2 == true) { GUI.DrawTexture(wazaRect, ozaratex); }
                if (KozaraF2 == true) { GUI.DrawTexture(wazaRect, kozaratex); }
                if (TyuzaraF2 == true) { GUI.DrawTexture(wazaRect, tyuzaratex); }
                if (TomekenF2 == true) { GUI.DrawTexture(wazaRect, tomekentex); }

                GUI.Label(new Rect(Screen.width / 6, 10, 100, 100), "score : " + score, style1);
                // Shows seconds modulo 60 and hundredths: 75.37 gives Floor(15.37) = 15 and
                // 0.37*100 = 37, so "15:37"; minutes are not shown.
                GUI.Label(new Rect(Screen.width / 2, 10, Screen.width / 2, Screen.height / 7), "Time : " + string.Format("{0:00}:{1:00}", Mathf.Floor(Timecount % 60), ((Timecount % 1) * 100)), style1);

                break;
            case 2:
                highscore = PlayerPrefs.GetInt("high");
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Backgroundtex);
                GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 3.4f, Screen.height / 2 - Screen.height / 2.3f, Screen.width / 1.7f, Screen.height / 1.3f), Resulttex);
                // Rows are offset in steps of Screen.height / 15 from a third of the height; the
                // kozara row sits one step above this one.
                GUI.Label(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 2), "大皿 : " + Ozaracount, style1);
                GUI.Label(new Rect(Screen.width / 4, Screen.height / 3 + Screen.height / 15, Screen.width / 2, Screen.height / 2), "中皿:" + Tyuzaracount, style1);
                GUI.Label(new Rect(Screen.width / 4, Screen.height / 3 - Screen.height / 15, Screen.width / 2, Screen.height / 2), "小皿:" + Kozaracount, style1);
                GUI.Label(new Rect(Screen.width / 4, Screen.height / 3 + Screen.height / 15 * 2, Screen.width / 2, Screen.height / 2), "とめけん:" + Tomekencount, style1);
                GUI.Label(new Rect(Screen.width / 4, Screen.height / 3 + Screen.height / 15 * 3, Screen.width / 2, Screen.height / 2), "Score:" + score, style1);
                GUI.Label(new Rect(Screen.width / 4, Screen.height / 3 + Screen.height / 15 * 5, Screen.width / 2, Screen.height / 2), "High Score", style1);
                GUI.Label(new Rect(Screen.width / 4, Screen.height / 3 + Screen.height / 15 * 6, Screen.width / 2, Screen.height / 2), "" + highscore, style1);

                // This back button returns to the menu through the check in Update's mode 2
                // branch.
                GUI.DrawTexture(ResultBackRect, Backtex);

                break;
            case 3:
                if (OzaraF2 == true) { GUI.DrawTexture(wazaRect, ozaratex); }
                if (KozaraF2 == true) { GUI.DrawTexture(wazaRect, kozaratex); }
                if (TyuzaraF2 == true) { GUI.DrawTexture(wazaRect, tyuzaratex); }
                if (TomekenF2 == true) { GUI.DrawTexture(wazaRect, tomekentex); }

                GUI.Label(new Rect(Screen.width / 6, 10, 100, 100), "score : " + score, style1);

                // Practice reuses the result screen's back button rectangle.
                GUI.DrawTexture(ResultBackRect, Backtex);

                break;
        }

    }


}
