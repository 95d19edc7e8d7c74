/*
 * Moves the car forward each frame at a speed tiered by the current score, and stops it once the
 * player presses an arrow key or touches the lower screen, since count stays above 0 until the
 * next Start. Any such press also shows the four skid-mark objects and disables the AudioSource.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{

    int dontgettouch;
	public GameObject rendRR;
	public GameObject rendRL;
	public GameObject rendFR;
	public GameObject rendFL;
    GameObject gameOver;
    Touch touch;
    int touchC;
    float speed = 10f;

    int score = CarAnimations.scoreCount;
    float timelimit = 1.0f;
    /// <summary>
    /// Static and reset to 0 only in Start; any input raises it, and while it is 1 or more the car
    /// no longer moves.
    /// </summary>
    public static int count = 0;
   
    public AudioClip audio1;
    AudioSource audioSource;
    void Start()
    {
		count = 0;
		skidMarksFalse ();
    }

	void LateUpdate () {

        score = CarAnimations.scoreCount;

        // Speed tiers by score: for example, a score of 14 falls in 13 to 15 and gives 260 units
        // per second. The tiers cover every integer, so the initial 10 is always overwritten
        // before use.
        if(score<=4)
        {
            speed = 200;
        }
        if(score>4&&score<=8)
        {
            speed = 220;
        }
        if (score > 8 && score <= 12)
        {
            speed = 240;
        }
        if (score > 12 && score <= 15)
        {
            speed = 260;
        }
        if (score > 15 && score <= 22)
        {
            speed = 280;
        }
        if (score > 22 && score <= 30)
        {
            speed = 300;
        }
        if (score > 30 && score <= 35)
        {
            speed = 320;
        }
        if (score > 35)
        {
            speed = 400;
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            count++;
			skidMarksTrue ();
            GetComponent<AudioSource>().enabled = false;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            count++;
			skidMarksTrue ();
            GetComponent<AudioSource>().enabled = false;
        }
		if (count < 1) {
            transform.Translate(0, 0, speed * Time.deltaTime);
        }
      
        // Counts frames up to 12; touches are ignored during the first 10 LateUpdate calls.
        if (dontgettouch < 12)
        {
            dontgettouch++;
        }

        if (dontgettouch >10)
        {

            touchC = Input.touchCount;
            for (int i = 0; i < touchC; i++)
            {
                touch = Input.GetTouch(i);
                // Left and right halves act the same; a touch exactly at Screen.width / 2 (integer
                // division) matches neither, and touches in the top sixth of the screen (y at or
                // above height / 1.2) are ignored.
                if (touch.position.x < Screen.width / 2)
                {
                    if (touch.position.y < Screen.height / 1.2)
                    {
                        count++;
                        GetComponent<AudioSource>().enabled = false;
			skidMarksTrue ();
                    }
                }
                if (touch.position.x > Screen.width / 2)
                {
                    if (touch.position.y < Screen.height / 1.2)
                    {
                        count++;
                        GetComponent<AudioSource>().enabled = false;
			skidMarksTrue ();
                    }
                }
            }
        }
    }

	void skidMarksFalse (){
		rendRR.SetActive (false);
		rendRL.SetActive (false);
		rendFR.SetActive (false);
		rendFL.SetActive (false);
	}
	void skidMarksTrue (){
		rendRR.SetActive (true);
		rendRL.SetActive (true);
		rendFR.SetActive (true);
		rendFL.SetActive (true);
	}
}
