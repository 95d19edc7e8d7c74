/*
 * Handles menu and in-game buttons: most first enable the AudioSource when the saved sound setting
 * is on (soundStatusCount1 == 0), then choose a mode, reset CarAnimations run state, load a scene
 * by index, toggle the MainMenuScript panels, open a store page or quit. btnSoundPlay is the one
 * that writes the sound setting.
 */
using UnityEngine;

public class changeScene : MonoBehaviour {
	
	public static int ResumeCount;
	public static int RestartCount;
	/// <summary>
	/// Static toggle state, taken from the saved "soundStatus" at Start. btnSoundPlay flips it and
	/// saves it.
	/// </summary>
	public static int soundStatusCount;
    public static bool soundStatus=true;
    public static bool adcheck;
    int soundStatusCount1;
    int endlessscore;
    int timescore;

    void Start()
    {
        // Read at Start, and 0 means click sounds play. btnSoundPlay keeps both in step with a
        // toggle made later in this scene.
        soundStatusCount1 = PlayerPrefs.GetInt("soundStatus");
        soundStatusCount = soundStatusCount1;
         endlessscore = PlayerPrefs.GetInt("Player Score");
         timescore = PlayerPrefs.GetInt("TimeTrail Score");
    }
	public void EndLessMode(){
		if(soundStatusCount1==0){
			GetComponent<AudioSource>().enabled=true;
		}
		// The two mode flags are set as a pair so exactly one is true; LoadingBar.mainbtn makes
		// LoadingBar.Start schedule GamePlay and lets ShowAd run.
		CarAnimations.EndlessMode = true;
		CarAnimations.TimeTrailMode = false;
        LoadingBar.mainbtn = true;
        Application.LoadLevel(6);
	}
	public void TimeTrailMode(){
		if(soundStatusCount1==0){
			GetComponent<AudioSource>().enabled=true;
		}
		CarAnimations.TimeTrailMode = true;
		CarAnimations.EndlessMode = false;
        LoadingBar.mainbtn = true;
        Application.LoadLevel(6);
	}
    /// <summary>
    /// Resume keeps timer and score, clearing the collision and cpStatus flags, and areacount since
    /// the reloaded scene holds its original "Area" again.
    /// </summary>
    public void BtnResume()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        Application.LoadLevel(2);
        CarAnimations.collidecheck = 0;
        CarAnimations.cpStatus=false;
        CarAnimations.areacount = 0;
        AdsManager.Instance.HideLargeNative();
        AdsManager.Instance.hideBanner();
    }
    public void btnRestart()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        Application.LoadLevel(2);
        // Same reset as LoadingBar.GamePlay: timer back to 40 and score, areacount, collidecheck
        // and cpStatus cleared, so the replay starts fresh in scene 2.
        CarAnimations.collidecheck = 0;
        CarAnimations.timer = 40;
        CarAnimations.areacount = 0;
        CarAnimations.scoreCount = 0;
        CarAnimations.cpStatus = false;
        AdsManager.Instance.HideLargeNative();
        AdsManager.Instance.hideBanner();
    }

    public void btnMainMenu()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        Application.LoadLevel(1);
    }
    public void btnExit()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        // btnExit only loads scene 3; quitting happens in btnYes.
        Application.LoadLevel(3);
    }
    public void btnMainPlay()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        // Relies on MainMenuScript.Start having cached panel and mainPanel; they are null before
        // that runs.
        MainMenuScript.panel.SetActive(true);
        MainMenuScript.mainPanel.SetActive(false);
        GetComponent<AudioSource>().enabled = false;
    }
    public void btnSoundPlay()
    {
        // Any nonzero value counts as off here and flips to 0, so a toggle always ends at 0 or 1.
        if (soundStatusCount == 0)
        {
            soundStatus = false;
            soundStatusCount = 1;
            PlayerPrefs.SetInt("soundStatus", soundStatusCount);
        }
        else {
            soundStatus = true;
            soundStatusCount = 0;
            PlayerPrefs.SetInt("soundStatus", soundStatusCount);
        }
        soundStatusCount1 = soundStatusCount;
    }
    public void btnNo()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        MainMenuScript.quitpanel.SetActive(false);
        MainMenuScript.mainPanel.SetActive(true);
        // titleAnimstatus makes MainMenuScript.Update restart the subtitle animation, and the
        // reset escapeTimer keeps Escape ignored for another 1.5 seconds.
        MainMenuScript.titleAnimstatus = true;
        MainMenuScript.escapeTimer = 1.5f;
    AdsManager.Instance.HideLargeNative();
    }
    public void homebtn2()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        // Same as btnMainMenu: loads scene 1.
        Application.LoadLevel(1);
    }
    public void btnShare()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }

        // Application.OpenURL hands the store page link to the platform to open.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app"); 
    }
    public void btnYes()
    {
        if (soundStatusCount1 == 0)
        {
            GetComponent<AudioSource>().enabled = true;
        }
        // Application.Quit has no effect in the editor; in a player build it closes the app.
        Application.Quit();
    }
	
}
