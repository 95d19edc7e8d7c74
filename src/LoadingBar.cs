/*
 * Loading screen: when reached from a mode button, it shows an interstitial once after 2 seconds,
 * then after 4 resets the run and picks the next scene from the saved scores.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour
{
    public static bool mainbtn;
    public static bool pausebtn;
    int endlessscore;
    int timescore;
    /// <summary>
    /// This class only sets it, so the interstitial is shown at most once while it stays true.
    /// </summary>
    public static bool adcheck;

    void Start()
    {
        AdsManager.Instance.showBanner();
        endlessscore = PlayerPrefs.GetInt("Player Score");
        timescore = PlayerPrefs.GetInt("TimeTrail Score");
        Invoke("ShowAd", 2);
        if (mainbtn)
        {
            Invoke("GamePlay", 4f);
        }
    }
    void ShowAd()
    {
        if (!adcheck)
        {
            if (mainbtn)
            {
                AdsManager.Instance.ShowInterstitial();
                adcheck = true;
            }
        }
    }
    void GamePlay()
    {
        // Cleared so a later load of this scene that is not from a mode button neither schedules
        // GamePlay nor shows the ad.
        mainbtn = false;
        // Run state is reset for the game, which scene 5 opens too. Scene 5 loads only while both
        // saved scores are 0.
        CarAnimations.timer = 40;
        CarAnimations.areacount = 0;
        CarAnimations.scoreCount = 0;
        CarAnimations.collidecheck = 0;
        CarAnimations.cpStatus = false;
        if (endlessscore == 0 && timescore == 0)
        {
            Application.LoadLevel(5);
        }
        else
        {
            Application.LoadLevel(2);
        }
    }
}
