/*
 * Drives the main menu: it caches the menu panels in static fields that changeScene's buttons
 * toggle, mirrors the saved sound setting onto the sound button and audio every frame, and lets
 * Escape open or close the quit and mode panels. Escape presses are debounced by escapeTimer, and
 * the subtitle animation restarts 1.3 seconds after a panel closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

    public static GameObject panel;
    public Button btnsound;
    public Sprite btnsound_img;
    public Sprite btnsound_imgoff;
    /// <summary>
    /// Starts from changeScene's static value but is overwritten from the saved "soundStatus" in
    /// Start.
    /// </summary>
    private bool soundStatus = changeScene.soundStatus;

    public static GameObject quitpanel;
    public static GameObject mainbtn;
    public static GameObject setbtn;
    public static GameObject sharebtn;
    public static GameObject mainPanel;
    bool AnimStatus;
    /// <summary>
    /// Static so changeScene.btnNo can reset it; Escape stays ignored until it counts down to 0.
    /// </summary>
    public static float escapeTimer = 1.5f;
    bool EscapeStatus = true;
    int soundCount;
    float AnimTimer = 1.2f;
    GameObject subtitle;
    public static bool titleAnimstatus;
    void Start () {
        Invoke("showBanner", 0.3f);
        subtitle =GameObject.Find("subtitle");
        Invoke("titleanim", 1.3f);
            // GameObject.Find only finds active objects, so the panels are looked up before
            // SetActive(false) hides them.
            panel =GameObject.Find("ModePanel");
            quitpanel = GameObject.Find("QuitPanel");
            mainbtn = GameObject.Find("MainPlay");
            setbtn = GameObject.Find("Sound");
            sharebtn = GameObject.Find("HighScore");
            mainPanel= GameObject.Find("MainPanel");
       
        panel.SetActive(false);
        quitpanel.SetActive(false);
        AnimStatus = true;

        // 1 means sound off and 0 on; any other saved value leaves soundStatus as it was.
        soundCount=PlayerPrefs.GetInt("soundStatus");
        if (soundCount == 1)
        {
            soundStatus = false;
        }
        if (soundCount == 0)
        {
            soundStatus = true;
        }
        if (soundStatus)
        {
            btnsound.image.sprite = btnsound_img;
            GetComponent<AudioSource>().enabled = true;
        }
        if (!soundStatus)
        {
            btnsound.image.sprite = btnsound_imgoff;
            GetComponent<AudioSource>().enabled = false;
        }
        AdsManager.Instance.HideLargeNative();
    }
    void titleanim()
    {
        subtitle.GetComponent<CanvasGroup>().alpha = 1;
        subtitle.GetComponent<Animator>().enabled = true;
    }
    void showBanner()
    {
         AdsManager.Instance.showBanner();
    }
    // Update is called once per frame
    void Update () {
        // Set by changeScene.btnNo after the quit panel closes: hides the subtitle and restarts
        // its animation 1.3 seconds later, once.
        if (titleAnimstatus)
        {
            subtitle.GetComponent<Animator>().enabled = false;
            subtitle.GetComponent<CanvasGroup>().alpha = 0;
            Invoke("titleanim", 1.3f);
            titleAnimstatus = false;
        }
        // After 1.2 seconds the animators on the Sound and HighScore buttons are enabled once.
        if (AnimStatus)
        {
            AnimTimer -= Time.deltaTime;
            if (AnimTimer <= 0.0f)
            {
                setbtn.GetComponent<Animator>().enabled = true;
                sharebtn.GetComponent<Animator>().enabled = true;
                AnimStatus = false;
            }
        }

        // Re-read every frame so a toggle saved by changeScene.btnSoundPlay shows at once on the
        // button and audio.
        soundCount = PlayerPrefs.GetInt("soundStatus");
        if (soundCount == 1)
        {
            soundStatus = false;
        }
        if (soundCount == 0)
        {
            soundStatus = true;
        }
        if (soundStatus)
        {
            btnsound.image.sprite = btnsound_img;
            GetComponent<AudioSource>().enabled = true;
        }
        if (!soundStatus)
        {
            btnsound.image.sprite = btnsound_imgoff;
            GetComponent<AudioSource>().enabled = false;
        }
        
        // Counts down the debounce; for example, after an Escape sets escapeTimer to 1.5, presses
        // are ignored for about 1.5 seconds.
        if(!EscapeStatus)
        {
            escapeTimer -= Time.deltaTime;
            print(escapeTimer);
            if (escapeTimer <= 0f)
            {
                EscapeStatus = true;
            }

        }

       
        if (Input.GetKeyDown(KeyCode.Escape) && EscapeStatus)
        {
           
            // With both panels hidden, Escape opens the quit panel; otherwise it closes whichever
            // panel is open, quit panel first.
            if (!quitpanel.activeInHierarchy && !panel.activeInHierarchy)
            {
                quitpanel.SetActive(true);
                AdsManager.Instance.QuitAD();
                mainPanel.SetActive(false);
                subtitle.GetComponent<Animator>().enabled = false;
                subtitle.GetComponent<CanvasGroup>().alpha = 0;
                escapeTimer = 1.5f;
            }
            else if (quitpanel.activeInHierarchy)
            {
                quitpanel.SetActive(false);
                mainPanel.SetActive(true);
                subtitle.GetComponent<Animator>().enabled = false;
                subtitle.GetComponent<CanvasGroup>().alpha = 0;
                Invoke("titleanim", 1.3f);
                escapeTimer = 1.5f;
                AdsManager.Instance.HideLargeNative();
            }
            else if (panel.activeInHierarchy)
            {
                panel.SetActive(false);
                mainPanel.SetActive(true);
                 subtitle.GetComponent<Animator>().enabled = false;
                subtitle.GetComponent<CanvasGroup>().alpha = 0;
                Invoke("titleanim", 1.3f);
                escapeTimer = 1.5f;
            }
            // Every handled Escape starts a new debounce period.
            EscapeStatus = false;
        }
	}
}
