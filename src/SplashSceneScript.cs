/*
 * Restores normal game speed, then loads the scene at build index 1 after half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SplashSceneScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Invoke runs on scaled time, so a zero time scale would stall the load.
        Time.timeScale = 1f;
        Invoke("LoadGame", 0.5f);
    }

    private void LoadGame()
    {
        Application.LoadLevel(1);
    }

}
