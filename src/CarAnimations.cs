/*
 * Runs one car of a parking game: it turns the car on arrow keys or screen touches, reacts to what
 * the car hits, and hands over to a fresh car spawned from a prefab once the current one has
 * parked or crashed. Each new car is a new instance, so score, bay hits, the crash lock, the mode
 * flags and the time-trial clock live in static fields that carry over from car to car. A bay-wall
 * hit starts a 0.9 second countdown in LateUpdate that ends in InstantiateNewCar or
 * InstantiateNewArea. In endless mode a crash saves the best score to PlayerPrefs and loads scene
 * 4. In time trial a crash swaps in a replacement car and costs a point, and the run ends when the
 * static timer reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;

/// <summary>
/// Uses an Animation with clips named NewLeft and NewRight and an AudioSource on this object, an
/// AudioSource on CarBody, and an Animation on MainCamera.
/// </summary>
public class CarAnimations : MonoBehaviour {
	GameObject BeepSound;
	GameObject Clock;

	Touch touch;

	int dontgettouch = 0;

	int touchC = 0;

	/// <summary>
	/// Number of bay walls this car has hit since the last spawn; any value above zero lets
	/// InstantiateNewCar score, and a spawn resets it to 0.
	/// </summary>
	public static int wallcheck;

	/// <summary>
	/// Once 1, both InstantiateNewCar and ReplaceCrashedCar do nothing; only the endless-mode crash
	/// paths set it.
	/// </summary>
	public static int collidecheck = 0;

	GameObject Score;

	/// <summary>
	/// Shared by every car of the run because each car is a separate instance.
	/// </summary>
	public static int scoreCount;

	public GameObject CarBody; //this car

	public GameObject NextCar; //new car as a prefab

	private Vector3 ResumePos;

	/// <summary>
	/// Car rotation recorded by the arrow-key turns; both spawn methods turn the car back to it
	/// before cloning NextCar at its pose.
	/// </summary>
	private Vector3 CurrentRotation;

	public GameObject Area;

	public GameObject AreaPosition;

	/// <summary>
	/// 0 until the first area swap, then 1 for the rest of the session, which changes the name
	/// InstantiateNewArea searches for.
	/// </summary>
	public static int areacount = 0;

	/// <summary>
	/// Static mode flags read by Start, LateUpdate and the collision handlers; nothing in this
	/// class sets them.
	/// </summary>
	public static bool EndlessMode = false;

	public static bool TimeTrailMode = false;

	GameObject time;

	/// <summary>
	/// Set to 1 once this car has been scored, so a crash callback still pending on it will not
	/// replace it as well.
	/// </summary>
	private int carParkedCounter;

	/// <summary>
	/// Counts down from 0.9 seconds after a wall1..wall7 hit; the coin clip is set up at 0.7 and
	/// the next car is spawned at 0.
	/// </summary>
	private float ParkingTimer = 0.9f;

	bool ParkingTime = false;

	private bool animationstatus = true;//used in update to only allow touches when there is no animation being played

	/// <summary>
	/// Same countdown for wall8, with the coin clip set up at 0.4 and the area swap at 0.
	/// </summary>
	private float ParkingTimerArea = 0.9f;

	public AudioClip Skidaudio1;
	public AudioClip Skidaudio2;
	public AudioClip Skidaudio3;

	public AudioClip coin;
	public AudioClip policeSiren;
	public AudioClip CollideAudio;

	private float animationTimer = 2f;//used in Lateupdate to wait before allowing another animation to play

	/// <summary>
	/// Time-trial seconds left; static, so pickups and the countdown carry over to the next car.
	/// </summary>
	public static float timer = 40f;

	public static float Newtimer = 60f;

	CanvasGroup cg ;

	/// <summary>
	/// Read from PlayerPrefs: 0 lets this script set skid, coin, siren and crash clips; 1 mutes the
	/// CarBody source in Start.
	/// </summary>
	int soundstatus;

	GameObject HighScore;

	int previous_Score;

	bool ParkingTimeArea = false;

	CanvasGroup cgleft;
	CanvasGroup cgright;


	bool tutorial = false;


	int skidNo;

	GameObject cp1;
	GameObject cp2;
	GameObject cp3;
	GameObject cp4;
	GameObject cp5;
	GameObject cp6;
	GameObject cp7;

	/// <summary>
	/// True while the current area's cp1..cp7 are already hidden; InstantiateNewArea clears it for
	/// the next area.
	/// </summary>
	public static bool cpStatus = false; 

	public Camera MainCamera;

	int TimeTrailHighScore;

	GameObject AllGameShadows;

	/// <summary>
	/// Guards SideCarCollide, so that two crashes within its 0.5 second delay replace the car only
	/// once.
	/// </summary>
	bool SideCarCollideTime = false;

	GameObject[] ParkingMark;

	/// <summary>
	/// Crash outcome flags for the current car, cleared again in Start when the next car appears.
	/// </summary>
	public static bool MissParking = false;
	public static bool WrongParking = false;
	public static bool HitParkedCars = false;

	bool tutorialStatus = false;

	/// <summary>
	/// Static locks that block one turn direction while a tutorial prompt asks for the other.
	/// </summary>
	static bool leftTouch = false;
	static bool rightTouch = false;

	GameObject Clock1;

	GameObject Clock2;

	GameObject[] Pedbend;
	GameObject[] Busbend;
	GameObject[] Bussign;
	GameObject[] Pedsign;

	/// <summary>
	/// Collects the scene objects this car needs and resets its per-car flags; the tutorial
	/// colliders are removed once either saved best score is above 1.
	/// </summary>
	void Start(){
		Clock = GameObject.Find ("Clock");
		BeepSound = GameObject.Find("BeepSound");
		ParkingMark = GameObject.FindGameObjectsWithTag ("parkingMark");
		SideCarCollideTime = false;
		soundstatus = PlayerPrefs.GetInt("soundStatus");

		MissParking = false;
		WrongParking = false;
		HitParkedCars = false;
		Pedbend = GameObject.FindGameObjectsWithTag("PedBend");
		Pedsign = GameObject.FindGameObjectsWithTag("PedSign");
		Busbend = GameObject.FindGameObjectsWithTag("BusBend");
		Bussign = GameObject.FindGameObjectsWithTag("BusSign");

		// Bent pedestrian and bus signs stay hidden until the car hits a Pedcube or BusCube.
		foreach (GameObject bend in Pedbend){
			bend.GetComponent<MeshRenderer>().enabled = false;
		}
		foreach (GameObject bend in Busbend){
			bend.GetComponent<MeshRenderer>().enabled = false;
		}
		AdsManager.Instance.hideBanner();

		AllGameShadows = GameObject.Find("AllGameShadow");
		print (AllGameShadows);

		// Integer Random.Range excludes the upper bound, so this picks 1, 2 or 3, one skid clip
		// per car.
		skidNo = UnityEngine.Random.Range (1, 4);

		previous_Score = PlayerPrefs.GetInt ("Player Score");

		TimeTrailHighScore = PlayerPrefs.GetInt ("TimeTrail Score");


		if(previous_Score>1 || TimeTrailHighScore>1){
			
			Destroy(GameObject.Find("TutorialCollider"));
			Destroy(GameObject.Find("TutorialCollider2"));
			tutorialStatus = true;
		}

		HighScore = GameObject.Find ("HighScore");
		if (EndlessMode == true) {
			HighScore.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Player Score") + "";
		}
		if (TimeTrailMode == true) {
			HighScore.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TimeTrail Score") + "";
		}

		Score = GameObject.Find ("Score");
			Score.GetComponent<Text> ().text = string.Empty + scoreCount;
		// Value 1 means sound is off, so the CarBody source is switched off for the whole life of
		// this car.
		if (soundstatus == 1) {
			CarBody.GetComponent<AudioSource> ().enabled = false;
		}

		if (TimeTrailMode == true) {
			time = GameObject.Find ("Time");
			AllGameShadows = GameObject.Find("AllGameShadow");
		}
		// GameObject.Find only returns active objects, so cp1..cp7 can be found and hidden only
		// once per area; cpStatus keeps later cars from searching again, because a second search
		// would return null.
		if (TimeTrailMode == true && cpStatus==false) {
			cp1 = GameObject.Find ("cp1");
			cp1.SetActive (false);
			cp2 = GameObject.Find ("cp2");
			cp2.SetActive (false);
			cp3 = GameObject.Find ("cp3");
			cp3.SetActive (false);
			cp4 = GameObject.Find ("cp4");
			cp4.SetActive (false);
			cp5 = GameObject.Find ("cp5");
			cp5.SetActive (false);
			cp6 = GameObject.Find ("cp6");
			cp6.SetActive (false);
			cp7 = GameObject.Find ("cp7");
			cp7.SetActive (false);
			cpStatus = true;

			Clock.GetComponent<Image> ().enabled = true;
		}

		AdsManager.Instance.hideBanner();
	}

	/// <summary>
	/// Arrow keys and touches both start the same turn: the car's turn clip, a camera clip chosen
	/// by the car object's name, and a skid clip; animationstatus then blocks further turns until
	/// LateUpdate lets it through.
	/// </summary>
	void Update () {

		// Left turn from the keyboard, refused while the tutorial locks left or a turn is still
		// blocked.
		if (Input.GetKey(KeyCode.LeftArrow) && leftTouch==false && animationstatus==true) {  
			AllGameShadows.SetActive(false);

			ResumePos = CarBody.transform.position;

			CurrentRotation = CarBody.transform.eulerAngles;



			GetComponent<Animation> ().Play ("NewLeft");

			// Only these four car names move the camera; any other car turns with the camera
			// still.
			if (gameObject.name == "Car_1"){
				MainCamera.GetComponent<Animation> ().Play ("CamAnim2Left");	
			}
			if (gameObject.name == "Car_23"){
				MainCamera.GetComponent<Animation> ().Play ("yellowCarCameraAnim");	
			}

			if (gameObject.name == "Car_4"){
				MainCamera.GetComponent<Animation> ().Play ("WhiteCarCameraAnim");	
			}
			if (gameObject.name == "Car_22"){
				// Returns 1 or 2, choosing between two camera clips with equal odds.
				int RandomAnimation = UnityEngine.Random.Range(1,3);
				if(RandomAnimation==1){
					MainCamera.GetComponent<Animation> ().Play ("BlueCarLeftCameraAnim");	
				}
				if(RandomAnimation==2){
					MainCamera.GetComponent<Animation> ().Play ("CamAnim3Left");	
				}
			}
			// Clearing this stops a second touch in the same frame, or a held key on the next
			// frame, from restarting the turn.
			animationstatus = false;
			if(soundstatus==0){
				if(skidNo==1){
					GetComponent<AudioSource> ().clip = Skidaudio1;
					GetComponent<AudioSource> ().enabled = true;
				}
				if(skidNo==2){
					GetComponent<AudioSource> ().clip = Skidaudio2;
					GetComponent<AudioSource> ().enabled = true;
				}
				if(skidNo==3){
					GetComponent<AudioSource> ().clip = Skidaudio3;
					GetComponent<AudioSource> ().enabled = true;
				}
			}
		}
		// Mirrors the left-turn block for the right arrow, with the right-turn clips.
		if (Input.GetKey(KeyCode.RightArrow) && rightTouch==false && animationstatus==true) {  
			AllGameShadows.SetActive(false);
			ResumePos = CarBody.transform.position;

			CurrentRotation = CarBody.transform.eulerAngles;



			GetComponent<Animation> ().Play ("NewRight");

			if (gameObject.name == "Car_1"){
				MainCamera.GetComponent<Animation> ().Play ("CamAnim2");	
			}
			if (gameObject.name == "Car_23"){
				MainCamera.GetComponent<Animation> ().Play ("yellowCarCameraAnim");	
			}
			if (gameObject.name == "Car_4"){
				MainCamera.GetComponent<Animation> ().Play ("WhiteCarRightCameraAnim");	
			}
			if (gameObject.name == "Car_22"){
				int RandomAnimation = UnityEngine.Random.Range(1,3);
				if(RandomAnimation==1){
					MainCamera.GetComponent<Animation> ().Play ("BlueCarRightCameraAnim");	
				}
				if(RandomAnimation==2){
					MainCamera.GetComponent<Animation> ().Play ("CamAnim3");	
				}
			}
			if(soundstatus==0){
				if(skidNo==1){
					GetComponent<AudioSource> ().clip = Skidaudio1;
					GetComponent<AudioSource> ().enabled = true;
				}
				if(skidNo==2){
					GetComponent<AudioSource> ().clip = Skidaudio2;
					GetComponent<AudioSource> ().enabled = true;
				}
				if(skidNo==3){
					GetComponent<AudioSource> ().clip = Skidaudio3;
					GetComponent<AudioSource> ().enabled = true;
				}
			}
			animationstatus = false;
		}


		// Touches are ignored for the first 11 frames after this car starts, so a finger still
		// down from the previous car or the menu does not steer the new car at once. dontgettouch
		// stops counting at 12.
		if (dontgettouch < 12) {
			dontgettouch += 1;
		}
		if (dontgettouch > 10) {
			int i = 0;

			int fingerCount = Input.touchCount; //count the touches.

			while (i < fingerCount) {

				touch = Input.GetTouch(i);

				// Touches on the left half of the screen turn left; a touch exactly on the middle
				// column matches neither half.
				if (touch.position.x < Screen.width / 2) {

					// Only the lower five sixths count, so on a 1920-pixel-high screen a touch
					// with y of 1600 or more is ignored.
					if (touch.position.y < Screen.height / 1.2 && leftTouch==false && animationstatus==true) {  

						AllGameShadows.SetActive(false);

						ResumePos = CarBody.transform.position;

						GetComponent<Animation> ().Play ("NewLeft");
						if (gameObject.name == "Car_1"){
							MainCamera.GetComponent<Animation> ().Play ("CamAnim2Left");	
						}
						if (gameObject.name == "Car_23"){
							MainCamera.GetComponent<Animation> ().Play ("yellowCarCameraAnim");	
						}
						if (gameObject.name == "Car_4"){
							MainCamera.GetComponent<Animation> ().Play ("WhiteCarCameraAnim");	
						}
						if (gameObject.name == "Car_22"){
							int RandomAnimation = UnityEngine.Random.Range(1,3);
							if(RandomAnimation==1){
								MainCamera.GetComponent<Animation> ().Play ("BlueCarLeftCameraAnim");	
							}
							if(RandomAnimation==2){
								MainCamera.GetComponent<Animation> ().Play ("CamAnim3Left");	
							}
						}
						animationstatus = false;
						if(soundstatus==0){
							if(skidNo==1){
								GetComponent<AudioSource> ().clip = Skidaudio1;
								GetComponent<AudioSource> ().enabled = true;
							}
							if(skidNo==2){
								GetComponent<AudioSource> ().clip = Skidaudio2;
								GetComponent<AudioSource> ().enabled = true;
							}
							if(skidNo==3){
								GetComponent<AudioSource> ().clip = Skidaudio3;
								GetComponent<AudioSource> ().enabled = true;
							}
						}

					}
				}

				// Right half of the screen gives the mirrored right turn.
				if (touch.position.x > Screen.width / 2) {



					if (touch.position.y < Screen.height / 1.2 && rightTouch==false && animationstatus==true) {  
						AllGameShadows.SetActive(false);
						ResumePos = CarBody.transform.position;

						GetComponent<Animation> ().Play ("NewRight");
						if (gameObject.name == "Car_1"){
							MainCamera.GetComponent<Animation> ().Play ("CamAnim2");	
						}
						if (gameObject.name == "Car_23"){
							MainCamera.GetComponent<Animation> ().Play ("yellowCarCameraAnim");	
						}
						if (gameObject.name == "Car_4"){
							MainCamera.GetComponent<Animation> ().Play ("WhiteCarRightCameraAnim");	
						}
						if (gameObject.name == "Car_22"){
							int RandomAnimation = UnityEngine.Random.Range(1,3);
							if(RandomAnimation==1){
								MainCamera.GetComponent<Animation> ().Play ("BlueCarRightCameraAnim");	
							}
							if(RandomAnimation==2){
								MainCamera.GetComponent<Animation> ().Play ("CamAnim3");	
							}
						}
						animationstatus = false;
						if(soundstatus==0){
							if(skidNo==1){
								GetComponent<AudioSource> ().clip = Skidaudio1;
								GetComponent<AudioSource> ().enabled = true;
							}
							if(skidNo==2){
								GetComponent<AudioSource> ().clip = Skidaudio2;
								GetComponent<AudioSource> ().enabled = true;
							}
							if(skidNo==3){
								GetComponent<AudioSource> ().clip = Skidaudio3;
								GetComponent<AudioSource> ().enabled = true;
							}
						}
					}
				}

				++i;
			}
		}
	}

	/// <summary>
	/// Runs the countdowns that follow a turn, a bay hit or the time-trial clock, and sends Escape
	/// to scene 3.
	/// </summary>
	void LateUpdate () {

		if (Input.GetKeyDown (KeyCode.Escape)) {

			Application.LoadLevel (3);
		}

		// animationTimer is not reset here, so after it first runs out a blocked turn is released
		// on the following LateUpdate.
		if (animationstatus == false) {
			animationTimer -= Time.deltaTime;
			if (animationTimer <= 0) {
				animationstatus = true;
			}
		}
		if (ParkingTime == true) {
			ParkingTimer -= Time.deltaTime;
			// From 0.2 seconds after the wall hit until the spawn, the coin clip is assigned and
			// the source enabled on every frame.
			if (ParkingTimer <= 0.7) {

				if (soundstatus == 0) {

					GetComponent<AudioSource> ().clip = coin;
					GetComponent<AudioSource> ().enabled = true;
				}
			}
			if (ParkingTimer <= 0) {
				// ParkingTime is cleared after the call, so InstantiateNewCar runs only once per
				// wall hit even though LateUpdate keeps running until this object is destroyed.
				InstantiateNewCar ();


				ParkingTime = false;
			}
		}



		// wall8 runs the same pattern but ends in the area swap rather than a single new car.
		if(ParkingTimeArea == true){
			ParkingTimerArea -= Time.deltaTime;
			if (ParkingTimerArea <= 0.4) {

				if (soundstatus == 0) {

					GetComponent<AudioSource> ().clip = coin;
					GetComponent<AudioSource> ().enabled = true;
				}
			}

			if (ParkingTimerArea <= 0) {
				InstantiateNewArea ();
				ParkingTimeArea = false;
			}
		}


		// The display shows whole seconds: 12.6 appears as 13.
		if (TimeTrailMode == true) {

			if (timer > 0) {
				timer -= Time.deltaTime;
				time.GetComponent<Text> ().text = timer.ToString ("0");
			}

			// Within the one-second window the beep is started whenever it is not already playing.
			if (timer >= 5f && timer <= 6f && !BeepSound.GetComponent<AudioSource> ().isPlaying) {
				BeepSound.GetComponent<AudioSource> ().Play ();
			}
		
			// Once the timer reaches zero this block runs on every frame until scene 4 loads,
			// saving a best score that is equal or higher.
			if (timer <= 0) {
				MoveForward.count = 1;
				if (scoreCount >= TimeTrailHighScore) {
					PlayerPrefs.SetInt ("TimeTrail Score", scoreCount);
				}
				Invoke ("GameOver", 0.6f);
				CarBody.GetComponent<AudioSource> ().enabled = false;
			}

		}
	}

	void OnCollisionEnter(Collision theCollision){
		// Either clock pickup adds 15 seconds; the other one is left in the scene.
		if (theCollision.gameObject.name == "ClockPickup") {
			Destroy (GameObject.Find ("ClockPickup"));
			timer = timer + 15;
		}
		if (theCollision.gameObject.name == "Clockpickup1") {
			Destroy (GameObject.Find ("Clockpickup1"));
			timer = timer + 15;
		}

		// Driving into an empty bay plays the siren clip when sound is on.
		if (theCollision.gameObject.tag == "emptyPlace" ) {

			WrongParking = true;

			if (soundstatus == 0) {
				GetComponent<AudioSource> ().enabled = false;
				GetComponent<AudioSource> ().clip = policeSiren;
				GetComponent<AudioSource> ().enabled = true;
			}


			// In endless mode, driving into an empty bay ends the run. collidecheck = 1 stops
			// InstantiateNewCar from scoring if its parking delay is still running.
			if (EndlessMode == true) {

				collidecheck = 1;
				
				// The best score is saved here too when this car has reached a bay wall, since
				// collidecheck keeps that point from being scored.
				if (scoreCount >= previous_Score) {
					PlayerPrefs.SetInt ("Player Score", scoreCount);
				}
				Invoke ("GameOver", 0.6f);

				CarBody.GetComponent<AudioSource> ().enabled = false;
			}

			// In time trial the crash only costs the car: SideCarCollide replaces it after 0.5
			// seconds.
			if (TimeTrailMode == true) {
				Invoke ("SideCarCollide", 0.5f);
				SideCarCollideTime = true;
			}
		}
		// First tutorial stop: right turns are locked and the leftHelp prompt is shown; wall1
		// later unlocks them.
		if (theCollision.gameObject.name == "TutorialCollider") {
			rightTouch = true;
			cgleft = GameObject.Find("leftHelp").GetComponent<CanvasGroup>();
			cgleft.alpha =1f;
			MoveForward.count =1;
			CarBody.GetComponent<AudioSource> ().enabled = false;
			Destroy (GameObject.Find("TutorialCollider"));
			tutorial = true;
		}
		// Second tutorial stop: left turns are locked and leftHelp1 is shown; wall2 later unlocks
		// them.
		if (theCollision.gameObject.name == "TutorialCollider2") {
			leftTouch = true;
			cgright = GameObject.Find("leftHelp1").GetComponent<CanvasGroup>();
			cgright.alpha =1f;
			MoveForward.count =1;

			CarBody.GetComponent<AudioSource> ().enabled = false;
			Destroy (GameObject.Find("TutorialCollider2"));
			tutorial = true;
		}

		// Hitting a parked car follows the same rules as an empty bay, with the crash clip in
		// place of the siren.
		if (theCollision.gameObject.tag == "sidecar") {
			HitParkedCars = true;
			if (soundstatus == 0) {
				GetComponent<AudioSource> ().enabled = false;
				GetComponent<AudioSource> ().clip = CollideAudio;
				GetComponent<AudioSource> ().enabled = true;
			}

			if (EndlessMode == true) {
				collidecheck = 1;
				
				if (scoreCount >= previous_Score) {
					PlayerPrefs.SetInt ("Player Score", scoreCount);
				}
				Invoke ("GameOver", 0.6f);


				CarBody.GetComponent<AudioSource> ().enabled = false;
			}

			if (TimeTrailMode == true) {
				Invoke ("SideCarCollide", 0.5f);
				SideCarCollideTime = true;
			}
		}

		// Passing a checkpoint means the car drove past its bay; only endless mode ends the run
		// here.
		if (theCollision.gameObject.tag == "checkpoint") {
			MissParking = true;
			if (EndlessMode == true) {

				MoveForward.count = 1;
				Invoke ("GameOver", 2);
				CarBody.GetComponent<AudioSource> ().enabled = false;
				// Disabling this script stops Update and LateUpdate, so no pending parking
				// countdown can spawn another car before scene 4 loads after 2 seconds.
				GetComponent<CarAnimations> ().enabled = false;
				MainCamera.GetComponent<Animation> ().Play ("BackCamMoveAnimation");
				if (scoreCount > previous_Score) {
					PlayerPrefs.SetInt ("Player Score", scoreCount);
				}


				// Starts the Animator on every parkingMark object found in Start.
				foreach (GameObject park in ParkingMark) {
					park.GetComponent <Animator>().enabled = true;
				}
			}
		}

		//TimeTrail Collisions

		if (theCollision.gameObject.name == "cp8" && TimeTrailMode == true) {
			// Reaching cp8 swaps the area at once, without the wall8 countdown; wallcheck is set
			// so the swap goes ahead.
			wallcheck = 1;
			Destroy (GameObject.Find ("cp8"));
			InstantiateNewArea();
		}


		// Each wallN marks a bay, and destroying it stops it from counting twice. wallcheck > 0 is
		// what lets InstantiateNewCar award the point after the 0.9 second delay.
		if (theCollision.gameObject.name == "wall1") {
			ParkingTime = true;
			Destroy (GameObject.Find ("wall1"));
			wallcheck = wallcheck + 1;
			GetComponent<AudioSource> ().enabled = false;



			// In endless mode the clock pickups are of no use, so they are removed once the first
			// bay wall is hit.
			if(EndlessMode == true){
			Destroy (GameObject.Find ("ClockPickup"));
			Destroy (GameObject.Find ("Clockpickup1"));
			}
			// Ends the first tutorial step: right turns are allowed again and its prompt is
			// removed.
			if (tutorial == true) {
				rightTouch = false;
				Destroy (GameObject.Find ("leftHelp"));
				tutorial = false;
			}
		}


		if (theCollision.gameObject.name == "wall2") {
			ParkingTime = true;
			wallcheck = wallcheck + 1;
			Destroy (GameObject.Find ("wall2"));
			GetComponent<AudioSource> ().enabled = false;
			// Tutorial prompt for the second step is removed and left turns are unlocked; tutorial
			// itself is left set.
			if (tutorial == true) {
				leftTouch = false;
				Destroy (GameObject.Find ("leftHelp1"));
			}
		}

		if (theCollision.gameObject.name == "wall3") {
			ParkingTime = true;
			wallcheck = wallcheck + 1;
			Destroy (GameObject.Find ("wall3"));
			GetComponent<AudioSource> ().enabled = false;
		}

		if (theCollision.gameObject.name == "wall4") {
			ParkingTime = true;
			wallcheck = wallcheck + 1;
			Destroy (GameObject.Find ("wall4"));
			GetComponent<AudioSource> ().enabled = false;
		}

		if (theCollision.gameObject.name == "wall5") {
			ParkingTime = true;
			wallcheck = wallcheck + 1;
			Destroy (GameObject.Find ("wall5"));
			GetComponent<AudioSource> ().enabled = false;
		}

		if (theCollision.gameObject.name == "wall6") {
			ParkingTime = true;
			wallcheck = wallcheck + 1;
			Destroy (GameObject.Find ("wall6"));
			GetComponent<AudioSource> ().enabled = false;
		}

		if (theCollision.gameObject.name == "wall7") {
			ParkingTime = true;
			wallcheck = wallcheck + 1;
			Destroy (GameObject.Find ("wall7"));
			GetComponent<AudioSource> ().enabled = false;
		}

		// wall8 sets wallcheck to 1 rather than adding to it, then waits on ParkingTimerArea.
		if (theCollision.gameObject.name == "wall8") {
			ParkingTimeArea = true;
			wallcheck = 1;
			Destroy (GameObject.Find ("wall8"));
			GetComponent<AudioSource> ().enabled = false;
		}

		// Shows the bent pedestrian signs in place of the upright ones; time trial puts them back
		// after 0.3 seconds, while endless mode leaves them bent.
		if (theCollision.gameObject.tag == "Pedcube") {
			foreach (GameObject bend in Pedbend){
				bend.GetComponent<MeshRenderer>().enabled = true;
			}
			foreach(GameObject sign in Pedsign){
				sign.GetComponent<MeshRenderer>().enabled = false;
			}
			if(TimeTrailMode == true){
				Invoke("ResetPed",0.3f);
			}
		}
		if (theCollision.gameObject.tag == "BusCube") {
			foreach (GameObject bend in Busbend){
				bend.GetComponent<MeshRenderer>().enabled = true;
			}
			foreach(GameObject sign in Bussign){
				sign.GetComponent<MeshRenderer>().enabled = false;
			}
			if(TimeTrailMode == true){
				Invoke("ResetBus",0.3f);
			}
		}
	}

	/// <summary>
	/// Called from LateUpdate when the parking countdown ends. Scores the park and clones NextCar
	/// at this car's position, so play continues from the bay.
	/// </summary>
	void InstantiateNewCar(){

			// No bay wall, or a crash already recorded in endless mode, means no point and no new
			// car.
			if (wallcheck > 0 && collidecheck < 1) {
				scoreCount++;
				Score.GetComponent<Text> ().text = string.Empty + scoreCount;

				// Removes the MoveForward component by name from the parked car.
				Destroy (CarBody.GetComponent ("MoveForward"));
				// Turns the car back to the rotation recorded at the turn, so the new car starts
				// with that rotation.
				CarBody.transform.rotation = Quaternion.Euler (CurrentRotation);
				Instantiate (NextCar, CarBody.transform.position, CarBody.transform.rotation);

				wallcheck = 0;
				// Short delay before removing this car; carParkedCounter is set so a pending crash
				// callback leaves it alone.
				Invoke ("DestroyCar", 0.07f);
				carParkedCounter = 1;

			AllGameShadows.SetActive(true);
		}
	}

	/// <summary>
	/// Time-trial crash result, reached through SideCarCollide: the car is swapped for a new one at
	/// the same pose and one point is taken away.
	/// </summary>
	void ReplaceCrashedCar(){

		if (carParkedCounter < 1 && collidecheck < 1) {
			Score.GetComponent<Text> ().text = string.Empty+ scoreCount;

			CarBody.transform.rotation = Quaternion.Euler (CurrentRotation);
			Instantiate (NextCar, CarBody.transform.position, CarBody.transform.rotation);
			Destroy (CarBody);

			wallcheck = 0;
			// Score never drops below zero: at 0 it stays 0, at 3 it becomes 2.
			if(scoreCount>0){
			scoreCount--;
			}

			AllGameShadows.SetActive(true);
		}
	}

	/// <summary>
	/// The point is added whether or not wallcheck is set. areacount picks which area object to
	/// destroy: the scene's original "Area" the first time, and "Area(Clone)" after that, since
	/// areacount is static and stays 1. cpStatus is cleared so that the new area's car hides that
	/// area's cp1..cp7 in time trial.
	/// </summary>
	void InstantiateNewArea(){
		AllGameShadows.SetActive(true);
		scoreCount++;
		// wall8 and cp8 both set wallcheck to 1 before calling this, so either of them leads to
		// the swap.
		if (wallcheck > 0) {
					if( areacount == 0) {
						Destroy (CarBody);
						Destroy (GameObject.Find ("Area"));
						Instantiate (Area, AreaPosition.transform.position, AreaPosition.transform.rotation);
						wallcheck=0;
					} else {
						Destroy (CarBody);
						Destroy (GameObject.Find ("Area(Clone)"));
						Instantiate (Area, AreaPosition.transform.position, AreaPosition.transform.rotation);
						wallcheck = 0;
					}
				}
				// Runs even without a swap, so the next call looks for the clone name.
				areacount = 1;
				cpStatus = false;

	}

	/// <summary>
	/// Invoked by InstantiateNewCar 0.07 seconds after the next car has been spawned.
	/// </summary>
	void DestroyCar(){
		Destroy (CarBody);
	}

	/// <summary>
	/// Invoked 0.5 seconds after a time-trial crash; the flag is cleared after the first call so
	/// that later queued calls do nothing.
	/// </summary>
	void SideCarCollide(){
		if (SideCarCollideTime == true) {
			ReplaceCrashedCar ();
			SideCarCollideTime = false;
		}
	}

	/// <summary>
	/// Loads scene 4 by build index; reached through Invoke after a crash or when time runs out.
	/// </summary>
	void GameOver(){
		Application.LoadLevel(4);
	}

	/// <summary>
	/// Puts the pedestrian signs upright again 0.3 seconds after a Pedcube hit in time trial.
	/// </summary>
	void ResetPed(){
		foreach (GameObject bend in Pedbend){
			bend.GetComponent<MeshRenderer>().enabled = false;
		}
		foreach(GameObject sign in Pedsign){
			sign.GetComponent<MeshRenderer>().enabled = true;
		}
	}
	/// <summary>
	/// Same reset for the bus signs after a BusCube hit.
	/// </summary>
	void ResetBus(){
		foreach (GameObject bend in Busbend){
			bend.GetComponent<MeshRenderer>().enabled = false;
		}
		foreach(GameObject sign in Bussign){
			sign.GetComponent<MeshRenderer>().enabled = true;
		}
	}

	/// <summary>
	/// Starts the beep source found in Start; AudioSource.Play restarts a clip that is already
	/// playing.
	/// </summary>
	void BeepSoundPlay(){
		BeepSound.GetComponent<AudioSource> ().Play();
	}
}
