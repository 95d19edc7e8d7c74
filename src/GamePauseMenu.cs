/*
 * On the pause screen, Start makes the banner and pause ad calls, and Escape loads scene 1 and
 * clears collidecheck.
 */
using UnityEngine;

public class GamePauseMenu : MonoBehaviour {
    void Start()
    {
        AdsManager.Instance.showBanner();
        AdsManager.Instance.PauseAD();
    }
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(1);
            CarAnimations.collidecheck = 0;
        }
	}
}
