using UnityEngine;

public class MainMenuCarMove : MonoBehaviour {

    bool leftStatus;
    bool rightStatus = true;
    float timer1 = 2f, timer2 = 2f;
    Vector3 startpos = new Vector3(295, -1.7f, 28);
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Moves 40 units/s along local forward. Past world z 200 it jumps back to startpos,
        // looping.
        transform.Translate(Vector3.forward * Time.deltaTime * 40);

        if (gameObject.transform.position.z >= 200)
        {
            gameObject.transform.position = startpos;
        }


	}
}
