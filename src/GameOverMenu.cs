/*
 * Fills the game-over screen from CarAnimations' static run state: a reason line in endless mode,
 * the saved best score for the active mode, and this run's score.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverMenu : MonoBehaviour {

    /// <summary>
    /// Static, so it keeps counting Start calls across scene loads.
    /// </summary>
    private static int ChkCount = 0;
    GameObject HighScore;
    GameObject Currentscore;
    public Image gamestatusimg;
    public Sprite TimeOverimg;

    GameObject GameOverReason;

    void Start()  {
        ChkCount++;
        HighScore = GameObject.Find("HighScoreGameOver");
        Currentscore = GameObject.Find("YourScoreGameOver");
        GameOverReason = GameObject.Find("GameOverReason");

        // The reason checks run in order, so when several flags are set the last matching one
        // (MissParking) sets the text.
        if (CarAnimations.EndlessMode) {
            if(CarAnimations.WrongParking)
                GameOverReason.GetComponent<Text>().text = "OPS!! You parked at the wrong place";

            if (CarAnimations.HitParkedCars)
                GameOverReason.GetComponent<Text>().text = "BAM!! You crashed into another car";

            if (CarAnimations.MissParking)
                GameOverReason.GetComponent<Text>().text = "OPS! You missed parking place";

            // PlayerPrefs.GetInt gives 0 when the key was never saved.
            HighScore.GetComponent<Text>().text = PlayerPrefs.GetInt("Player Score") + string.Empty;
        }

        if (CarAnimations.TimeTrailMode)
        {
            gamestatusimg.sprite = TimeOverimg;
            HighScore.GetComponent<Text>().text = PlayerPrefs.GetInt("TimeTrail Score") + string.Empty;
        }

        Currentscore.GetComponent<Text>().text = CarAnimations.scoreCount + string.Empty;
        AdsManager.Instance.showBanner();
        AdsManager.Instance.LevelFailAd();
    }
}
