using UnityEngine;

public class VideoSplas : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Fixed 3.8 s delay before scene 1. Invoke uses scaled time, so it follows Time.timeScale.
        Invoke("Load",3.8f);

    }
    void Load()
    {
        Application.LoadLevel(1);
    }
}
