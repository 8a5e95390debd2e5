/// <summary>
/// Drives the in-level HUD, pause menu, view switch, music mute and lose screen from one component.
/// Update turns button presses into state held in fields (timescale, pausealready, toolbarInt,
/// change). OnGUI draws panels from that same state, and its buttons write back to it. Pausing
/// works because Update copies timescale into Time.timeScale every frame, so a pause or resume only
/// changes the field. EnemyMin lowers the enemy count, and TriggerGameOver ends the round, after
/// which the lose panel reloads the scene picked by the level flags.
/// </summary>
[System.Serializable]
public class effect : UnityEngine.MonoBehaviour {
    
    /// <summary>
    /// Set true only by TriggerGameOver; from then on Update keeps enabling an image effect and
    /// OnGUI shows the lose panel.
    /// </summary>
    public bool change;
    
    /// <summary>
    /// Held as object and compared with boxed ints through the Boo runtime: 1 picks the blur
    /// effect, 2 the grayscale effect.
    /// </summary>
    public object effectchange;
    
    /// <summary>
    /// One of nine flags that pick the scene the replay reloads; nothing in this class sets any of
    /// them true.
    /// </summary>
    public bool level1;
    
    public bool level2;
    
    public bool level3;
    
    public bool level4;
    
    public bool level5;
    
    public bool level6;
    
    public bool level7;
    
    public bool level8;
    
    public bool level9;
    
    public int enemyLeft;
    
    /// <summary>
    /// When true the replay loads the "2_gameLevel_N" scenes, otherwise "gameLevel_N".
    /// </summary>
    public bool whichlevel;
    
    /// <summary>
    /// Desired time scale, 0 paused or 1 running; Update applies it every frame.
    /// </summary>
    private float timescale;
    
    public bool pausealready;
    
    public UnityEngine.Transform from;
    
    public UnityEngine.Transform toPoint;
    
    public float speed;
    
    /// <summary>
    /// Labels in index order: index 0 goes with the from pose, index 1 with the toPoint pose.
    /// </summary>
    public string[] toolbarStrings;
    
    /// <summary>
    /// Selects the pause panel: 0 is the main menu, 1 is the options panel.
    /// </summary>
    public int menuchange;
    
    public bool stopsound;
    
    /// <summary>
    /// View index, 0 or 1, saved under the "View" PlayerPrefs key so it carries across scenes and
    /// runs.
    /// </summary>
    public int toolbarInt;
    
    public int viewchange;
    
    /// <summary>
    /// Inspector-serialized values of these public fields replace these defaults when Unity loads
    /// the component.
    /// </summary>
    public effect() {
        this.change = false;
        this.level1 = false;
        this.level2 = false;
        this.level3 = false;
        this.level4 = false;
        this.level5 = false;
        this.level6 = false;
        this.level7 = false;
        this.level8 = false;
        this.level9 = false;
        this.enemyLeft = 0;
        this.whichlevel = false;
        this.timescale = 1;
        this.pausealready = false;
        this.speed = 0.1f;
        this.toolbarStrings = new string[] {
                "45 View",
                "Birds View"};
        this.menuchange = 0;
        this.stopsound = false;
        this.toolbarInt = 0;
        this.viewchange = 0;
    }
    
    /// <summary>
    /// Each call removes one enemy; from 0 the count drops to -1 until the next Update clamps it
    /// back.
    /// </summary>
    public virtual void EnemyMin(bool min) {
        this.enemyLeft = this.enemyLeft - 1;
    }
    
    public virtual void Start() {
        // A missing key reads as 0, so the first run plays the music; 1 means muted, matching what
        // Update writes.
        int musicvalue = UnityEngine.PlayerPrefs.GetInt("music");
        if (musicvalue == 1) {
            this.stopsound = true;
        }
        else {
            this.stopsound = false;
        }
        if (!this.stopsound) {
            this.audio.Play();
        }
        // A missing key reads as 0 and selects the from pose; any stored value other than 0 or 1
        // leaves the pose as placed and is saved back unchanged.
        this.toolbarInt = UnityEngine.PlayerPrefs.GetInt("View");
        if (this.toolbarInt == 1) {
            // Slerp clamps t to the range 0 to 1, so t = 360 acts as 1 and returns
            // toPoint.rotation outright: the view snaps with no blend.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.from.rotation, this.toPoint.rotation, 360);
            this.transform.position = this.toPoint.position;
        }
        else {
            if (this.toolbarInt == 0) {
                this.transform.rotation = UnityEngine.Quaternion.Slerp(this.toPoint.rotation, this.from.rotation, 360);
                this.transform.position = this.from.position;
            }
        }
        UnityEngine.PlayerPrefs.SetInt("View", this.toolbarInt);
    }
    
    public virtual void Update() {
        bool flag = true;
        if (UnityEngine.Input.GetButtonDown("soundstop")) {
            if (!this.stopsound) {
                this.stopsound = true;
                // Pause rather than Stop, so unmuting resumes the music where it left off.
                this.audio.Pause();
                UnityEngine.PlayerPrefs.SetInt("music", 1);
            }
            else {
                this.stopsound = false;
                this.audio.Play();
                UnityEngine.PlayerPrefs.SetInt("music", 0);
            }
        }
        if (!(this.enemyLeft > 0)) {
            this.enemyLeft = 0;
        }
        // Time.timeScale is global, so any other write to it is overwritten here on the next
        // frame.
        UnityEngine.Time.timeScale = this.timescale;
        if (UnityEngine.Input.GetButtonDown("stop")) {
            // This reads the scale just applied from timescale, which only ever holds 0 or 1, so
            // the button flips between them. Resuming also sets menuchange to 0, so the next pause
            // opens on the main menu.
            if (UnityEngine.Time.timeScale == 1) {
                this.timescale = 0;
                // The component is looked up by type name and its enabled property is set through
                // the Boo runtime, so the object needs a component with that name.
                Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("BlurEffect"), "enabled", true);
                this.pausealready = true;
            }
            else {
                Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("BlurEffect"), "enabled", false);
                this.timescale = 1;
                this.pausealready = false;
                this.menuchange = 0;
            }
        }
        if (UnityEngine.Input.GetButtonDown("change")) {
            if (this.toolbarInt == 0) {
                this.transform.rotation = UnityEngine.Quaternion.Slerp(this.from.rotation, this.toPoint.rotation, 360);
                this.transform.position = this.toPoint.position;
                this.toolbarInt = 1;
                UnityEngine.PlayerPrefs.SetInt("View", this.toolbarInt);
            }
            else {
                this.transform.rotation = UnityEngine.Quaternion.Slerp(this.toPoint.rotation, this.from.rotation, 360);
                this.transform.position = this.from.position;
                this.toolbarInt = 0;
                UnityEngine.PlayerPrefs.SetInt("View", this.toolbarInt);
            }
        }
        // After game over the chosen effect is enabled again every frame; with effectchange 2 that
        // is grayscale.
        if ((this.change == flag)) {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.effectchange, 1)) {
                Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("BlurEffect"), "enabled", true);
            }
            else {
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.effectchange, 2)) {
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("GrayscaleEffect"), "enabled", true);
                }
            }
        }
    }
    
    public virtual void OnGUI() {
        bool flag = true;
        // The x position uses integer halving, so on an 800-pixel-wide screen this box spans x 310
        // to 510, slightly right of centre.
        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 90, 10, 200, 20), "J/K/L to Fire!");
        // Sizes scale with the screen: at 800 x 600 this box sits at x 40, y 300, about 119 by 75
        // pixels, and the count box below it sits at x 47, y about 333.
        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 20, UnityEngine.Screen.height / 2, (UnityEngine.Screen.width / 6.7f), UnityEngine.Screen.height / 8), "EnemyLeft");
        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 17, (UnityEngine.Screen.height / 1.8f), (UnityEngine.Screen.width / 7.6f), 20), string.Empty + this.enemyLeft);
        if ((this.pausealready == flag)) {
            if (this.menuchange == 0) {
                UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 90, UnityEngine.Screen.height / 2 - 100, 200, 150), "Menu");
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 65, UnityEngine.Screen.height / 2 - 70, 150, 30), "Return Game")) {
                    // Only the field is restored; Update applies it to Time.timeScale on the next
                    // frame.
                    this.timescale = 1;
                    Boo.Lang.Runtime.RuntimeServices.SetProperty(this.GetComponent("BlurEffect"), "enabled", false);
                    this.pausealready = false;
                }
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 65, UnityEngine.Screen.height / 2 - 40, 150, 30), "Option")) {
                    this.menuchange = 1;
                }
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 65, UnityEngine.Screen.height / 2 - 10, 150, 30), "MainMenu")) {
                    // Time.timeScale persists across scene loads, so it is reset directly before
                    // loading rather than waiting for Update.
                    this.timescale = 1;
                    UnityEngine.Time.timeScale = this.timescale;
                    this.pausealready = false;
                    UnityEngine.Application.LoadLevel("mianMenu");
                }
            }
            else {
                if (this.menuchange == 1) {
                    UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 130, UnityEngine.Screen.height / 2 - 100, 270, 150), "Option");
                    // Toolbar returns the selected index; the pose and the saved key below are
                    // rewritten on every OnGUI pass while this panel is open, not only when the
                    // selection changes.
                    this.toolbarInt = UnityEngine.GUI.Toolbar(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 120, UnityEngine.Screen.height / 2 - 70, 250, 30), this.toolbarInt, this.toolbarStrings);
                    if (this.toolbarInt == 1) {
                        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.from.rotation, this.toPoint.rotation, 360);
                        this.transform.position = this.toPoint.position;
                        UnityEngine.PlayerPrefs.SetInt("View", this.toolbarInt);
                    }
                    else {
                        if (this.toolbarInt == 0) {
                            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.toPoint.rotation, this.from.rotation, 360);
                            this.transform.position = this.from.position;
                            UnityEngine.PlayerPrefs.SetInt("View", this.toolbarInt);
                        }
                    }
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 65, UnityEngine.Screen.height / 2 - 10, 150, 30), "Back")) {
                        this.menuchange = 0;
                    }
                }
            }
        }
        if ((this.change == flag)) {
            // TriggerGameOver leaves timescale unchanged, so play continues under this panel.
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 90, UnityEngine.Screen.height / 2 - 50, 200, 80), "U Lose");
            // A click or the space key replays; the saved "Player Weapon" and "Player Boom" values
            // are reset to 0 before the reload.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 70, UnityEngine.Screen.height / 2 - 30, 162, 42), "Press Space to Replay") || UnityEngine.Input.GetKeyDown("space")) {
                // Each flag is tested on its own. For example, level3 true with whichlevel false
                // loads "gameLevel_3", and with whichlevel true it loads "2_gameLevel_3". With no
                // flag true, replay does nothing.
                if ((this.level1 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_1");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_1");
                    }
                }
                if ((this.level2 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_2");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_2");
                    }
                }
                if ((this.level3 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_3");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_3");
                    }
                }
                if ((this.level4 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_4");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_4");
                    }
                }
                if ((this.level5 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_5");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_5");
                    }
                }
                if ((this.level6 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_6");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_6");
                    }
                }
                if ((this.level7 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_7");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_7");
                    }
                }
                if ((this.level8 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_8");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_8");
                    }
                }
                if ((this.level9 == flag)) {
                    UnityEngine.PlayerPrefs.SetInt("Player Weapon", 0);
                    UnityEngine.PlayerPrefs.SetInt("Player Boom", 0);
                    if ((this.whichlevel == flag)) {
                        UnityEngine.Application.LoadLevel("2_gameLevel_9");
                    }
                    else {
                        UnityEngine.Application.LoadLevel("gameLevel_9");
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Marks the round as lost: OnGUI shows the lose panel and Update enables grayscale through
    /// effectchange 2.
    /// </summary>
    public virtual void TriggerGameOver(bool can) {
        this.change = true;
        this.effectchange = 2;
    }
    
    public virtual void Main() {
    }
}
