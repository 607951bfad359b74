/*
 * Runs the main menu. Start rewrites the MusicOn and SoundOn preferences to "True" or "False" and
 * loads button textures from Resources. Each frame, Update toggles the quit dialog on Escape and
 * switches the menu audio object from MusicOn. OnGUI draws either the title screen with its
 * buttons or the quit dialog, chosen by the static isQuit, and reads the music and sound states
 * fresh from PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menu : MonoBehaviour {
    private bool isPause;
    public GUIStyle missionBtn;
    public GUIStyle musicOnText;
    public GUIStyle musicOffText;
    public GUIStyle texShare;
    public GUIStyle texApp;
    public GUIStyle texSoundOn;
    public GUIStyle texSoundOff;
    public Texture texTitle;
    public Texture texBGQuit;
    public GUIStyle texQuit;
    public GUIStyle texNo;
    [System.NonSerialized]
    public static bool isQuit;
    public GUISkin mySkin;
    public Share shareClass;
    public int playerHealth;
    [System.NonSerialized]
    public static bool isPlay;
    private float SW;
    private float SH;
    private Rect rectTryMe;
    private bool istexTryMe;
    public GameObject MenuAudio;

    /// <summary>
    /// Layout values are computed at construction, so they do not follow later resolution changes.
    /// </summary>
    public menu() {
        SW = UnityEngine.Screen.width;
        SH = UnityEngine.Screen.height;
        // A square with sides of 25.6% of screen height in the bottom-left corner; at 1080 px
        // height it is 276.48 px square at y 803.52.
        rectTryMe = new Rect(0.0f, UnityEngine.Screen.height - UnityEngine.Screen.height*0.256f, UnityEngine.Screen.height*0.256f, UnityEngine.Screen.height*0.256f);
        istexTryMe = true;
    }

    static menu() {
    }

    /// <summary>
    /// Any stored value other than "False", including an unset key, is written back as "True", so
    /// music and sound default to on.
    /// </summary>
    public virtual void Start() {
        if (PlayerPrefs.GetString("MusicOn") == "False") {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        } else {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetString("SoundOn") == "False") {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        } else {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
        LoadMyResources();
    }

    public virtual void Update() {
        // A second press closes the quit dialog again.
        if (Input.GetKeyDown(KeyCode.Escape))
            isQuit = !isQuit;
        // Re-read every frame, so a toggle made in OnGUI takes effect on the next frame.
        if (PlayerPrefs.GetString("MusicOn") == "True")
            MenuAudio.gameObject.SetActive(true);
        if (PlayerPrefs.GetString("MusicOn") == "False")
            MenuAudio.gameObject.SetActive(false);
    }

    public virtual void OnGUI() {
        GUI.skin = mySkin;
        if (!isQuit) {
            GUI.DrawTexture(new Rect(SW*0.15f, SH*0.02f, SW*0.7f, SH*0.3f), texTitle);
            if (PlayerPrefs.GetString("MusicOn") == "True") {
                // The on and off buttons share one rect; only the one matching the stored value is
                // drawn, and a click saves the opposite value.
                if (GUI.Button(new Rect(SW - SW*0.18f, SH*0.75f, SW*0.13f, SH*0.13f), string.Empty, musicOnText)) {
                    PlayerPrefs.SetString("MusicOn", "False");
                    PlayerPrefs.Save();
                }
            } else 
                if (GUI.Button(new Rect(SW - SW*0.18f, SH*0.75f, SW*0.13f, SH*0.13f), string.Empty, musicOffText)) {
                PlayerPrefs.SetString("MusicOn", "True");
                PlayerPrefs.Save();
            }
            // Sound uses the same paired-button scheme in the slot to the left of music.
            if (PlayerPrefs.GetString("SoundOn") == "True") {
                if (GUI.Button(new Rect(SW - SW*0.34f, SH*0.75f, SW*0.13f, SH*0.13f), string.Empty, texSoundOn)) {
                    PlayerPrefs.SetString("SoundOn", "False");
                    PlayerPrefs.Save();
                }
            } else 
                if (GUI.Button(new Rect(SW - SW*0.34f, SH*0.75f, SW*0.13f, SH*0.13f), string.Empty, texSoundOff)) {
                PlayerPrefs.SetString("SoundOn", "True");
                PlayerPrefs.Save();
            }
            // Starts the activity indicator coroutine, then loads scene 1; isPlay is static, so it
            // keeps its value across the scene change.
            if (GUI.Button(new Rect(SW*0.36f, SH*0.48f, SW*0.28f, SH*0.17f), string.Empty, missionBtn)) {
                StartCoroutine(Load());
                Application.LoadLevel(1);
                isPlay = true;
            }
            // Both buttons open external store pages.
            if (GUI.Button(new Rect(SW*0.05f, SH*0.75f, SW*0.13f, SH*0.13f), string.Empty, texApp))
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
            if (GUI.Button(new Rect(SW*0.21f, SH*0.75f, SW*0.13f, SH*0.13f), string.Empty, texShare))
                Application.OpenURL("market://details?id=com.zenlania.modern.army.death.shooter");
        } else {
            // Quit dialog, shown while isQuit is true.
            GUI.DrawTexture(new Rect(SW*0.25f, SH*0.25f, SW*0.55f, SH*0.55f), texBGQuit);
            if (GUI.Button(new Rect(SW*0.3f, SH*0.3f + SH*0.3f, SW*0.13f, SH*0.13f), string.Empty, texQuit))
                Application.Quit();
            // "No" only closes the dialog, as Escape does.
            if (GUI.Button(new Rect(SW*0.3f + SW*0.325f, SH*0.3f + SH*0.3f, SW*0.13f, SH*0.13f), string.Empty, texNo))
                isQuit = false;
        }
    }

    /// <summary>
    /// Fills each style's backgrounds from Resources by name, with hover and active sharing one
    /// texture; a missing asset leaves that background null. texTitle and texBGQuit are replaced
    /// even if set in the inspector.
    /// </summary>
    public virtual void LoadMyResources() {
        missionBtn.normal.background = (Texture2D)Resources.Load("missionBtn");
        missionBtn.hover.background = (Texture2D)Resources.Load("missionBtn1");
        missionBtn.active.background = (Texture2D)Resources.Load("missionBtn1");
        musicOnText.normal.background = (Texture2D)Resources.Load("musicOn");
        musicOffText.normal.background = (Texture2D)Resources.Load("musicOff");
        texShare.normal.background = (Texture2D)Resources.Load("texShare");
        texShare.hover.background = (Texture2D)Resources.Load("texShare1");
        texShare.active.background = (Texture2D)Resources.Load("texShare1");
        texApp.normal.background = (Texture2D)Resources.Load("texApp");
        texApp.hover.background = (Texture2D)Resources.Load("texApp1");
        texApp.active.background = (Texture2D)Resources.Load("texApp1");
        texSoundOn.normal.background = (Texture2D)Resources.Load("texSoundOn");
        texSoundOff.normal.background = (Texture2D)Resources.Load("texSoundOff");
        texTitle = (Texture)Resources.Load("texTitle2", typeof(Texture));
        texBGQuit = (Texture)Resources.Load("texQuit", typeof(Texture));
        texQuit.normal.background = (Texture2D)Resources.Load("exit");
        texQuit.hover.background = (Texture2D)Resources.Load("exit-selector");
        texQuit.active.background = (Texture2D)Resources.Load("exit-selector");
        texNo.normal.background = (Texture2D)Resources.Load("no");
        texNo.hover.background = (Texture2D)Resources.Load("no-selector");
        texNo.active.background = (Texture2D)Resources.Load("no-selector");
    }

    /// <summary>
    /// Turns on the large handheld activity indicator, then yields once and ends.
    /// </summary>
    public virtual IEnumerator Load() {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }

    public virtual void Main() {
    }

}
