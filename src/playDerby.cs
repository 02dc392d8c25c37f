/*
 * Sets up and runs one race level of a horse-riding derby scene. Start reads the saved horse
 * number and current level from PlayerPrefs. It shows the matching horse model, sets the car
 * controller's top speed, places the car and the finish point, freezes the car, and starts the
 * countdown. The countdown is a chain of Invoke timers (Three, Two, One, Go, StartRace) that
 * switches from three starting cameras to the main camera. StartRace unfreezes the car, enables
 * that level's hurdles and sets the time limit on the tk2dcam component. Update keeps the horse
 * animation in step with the controller's speed and direction and shows the coin total summed over
 * ten per-level keys.
 */
using UnityEngine;

public class playDerby : MonoBehaviour
{
	public GameObject canvasRight;
	public GameObject canvasLeft;
	public GameObject m_camera;
	public GameObject mainPlayer;
	public GameObject mainHorse;
	public GameObject finishPoint;
	public GameObject car;
	public GameObject startingCam1;
	public GameObject startingCam2;
	public GameObject startingCam3;
	public GameObject finish;
	public GameObject banner;
	public GameObject patti;
	public GameObject loading;
	public GameObject three;
	public GameObject two;
	public GameObject one;
	public GameObject go;
	public GameObject map;
	public bool levelStarted = false;
	public GameObject alertMessage;
	public GameObject arrow;
	public GameObject parkingPoint;
	public GameObject point;
	public GameObject stee;
	public tk2dTextMesh coins ;
	public Material ringMat;
	public Sprite steering1;
	public Sprite steering2;
	public Animation anim;
	public GameObject runSound;
	public GameObject walkSound;
	/// <summary>
	/// Start switches off indices 0 to 9 and StartRace indexes by level minus one, so ten entries
	/// must be assigned.
	/// </summary>
	public GameObject[] levels_hurdles = new GameObject[10];

	/// <summary>
	/// Recomputed every frame in Update from the ten per-level coin keys.
	/// </summary>
	int totalCoins;
	
	void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so each of these blocks only ensures the
		// key exists with the value 0; a stored nonzero count is left alone.
		if (PlayerPrefs.GetInt("Coins1")==0)
			PlayerPrefs.SetInt("Coins1",0);

		if (PlayerPrefs.GetInt("Coins2")==0)
			PlayerPrefs.SetInt("Coins2",0);

		if (PlayerPrefs.GetInt("Coins3")==0)
			PlayerPrefs.SetInt("Coins3",0);
		
		if (PlayerPrefs.GetInt("Coins4")==0)
			PlayerPrefs.SetInt("Coins4",0);
		
		if (PlayerPrefs.GetInt("Coins5")==0)
			PlayerPrefs.SetInt("Coins5",0);
		
		if (PlayerPrefs.GetInt("Coins6")==0)
			PlayerPrefs.SetInt("Coins6",0);
		
		if (PlayerPrefs.GetInt("Coins7")==0)
			PlayerPrefs.SetInt("Coins7",0);
		
		if (PlayerPrefs.GetInt("Coins8")==0)
			PlayerPrefs.SetInt("Coins8",0);
		
		if (PlayerPrefs.GetInt("Coins9")==0)
			PlayerPrefs.SetInt("Coins9",0);
		
		if (PlayerPrefs.GetInt("Coins10")==0)
			PlayerPrefs.SetInt("Coins10",0);

		runSound.GetComponent<AudioSource>().Stop ();	

		
		// Horse models are children of the car's first child, named "Horse" plus the saved number,
		// e.g. HorseNumber 3 finds "Horse3". Update plays its Animation.
		anim = car.transform.GetChild (0).transform.FindChild("Horse"+PlayerPrefs.GetInt("HorseNumber")).gameObject.GetComponent<Animation>();
		car.transform.GetChild (0).transform.FindChild("Horse"+PlayerPrefs.GetInt("HorseNumber")).gameObject.SetActive (true);
		
		TsAdsManager.InitializeAdmobInterstitial();
		TsAdsManager.HideAdmob();
		
		// Top speed by horse: 1 gives 150, rising by 10 per horse to 6 at 200, then 7 also 200 and
		// 8 at 210. Any other number keeps the controller's existing maxspeed.
		if(PlayerPrefs.GetInt("HorseNumber") == 1)
		{
			car.GetComponent<RCCCarControllerV2>().maxspeed = 150;
		}
		else if(PlayerPrefs.GetInt("HorseNumber") == 2)
		{
			car.GetComponent<RCCCarControllerV2>().maxspeed = 160;
		}
		else if(PlayerPrefs.GetInt("HorseNumber") == 3)
		{
			car.GetComponent<RCCCarControllerV2>().maxspeed = 170;
		}
		else if(PlayerPrefs.GetInt("HorseNumber") == 4)
		{
			car.GetComponent<RCCCarControllerV2>().maxspeed = 180;
		}
		else if(PlayerPrefs.GetInt("HorseNumber") == 5)
		{
			car.GetComponent<RCCCarControllerV2>().maxspeed = 190;
		}
		else if(PlayerPrefs.GetInt("HorseNumber") == 6)
		{
			car.GetComponent<RCCCarControllerV2>().maxspeed = 200;
		}
		else if(PlayerPrefs.GetInt("HorseNumber") == 7)
		{
			car.GetComponent<RCCCarControllerV2>().maxspeed = 200;
		}
		else if(PlayerPrefs.GetInt("HorseNumber") == 8)
		{
			car.GetComponent<RCCCarControllerV2>().maxspeed = 210;
		}
		

		
		// Time.timeScale is static and survives scene loads, and pause or game-over paths leave it
		// at 0, so it is reset here.
		Time.timeScale = 1;
		finishPoint.SetActive(false);
		// The car stays kinematic (frozen) through the countdown until StartRace releases it.
		car.GetComponent<Rigidbody>().isKinematic = true;
		GameManager.Instance.rings_collected = 0;
		car.GetComponent<CollisionScript>().hideCanvas();
		
		// All hurdle sets start off; StartRace enables only the current level's set.
		for (int i=0; i < 10; i++)
		{
			levels_hurdles[i].SetActive(false);
		}

		// The countdown runs on Invoke timers, so the placement below still happens before any of
		// its steps fire.
		Three ();
		
		// Every level from 1 to 10 uses the same car start pose and differs only in the finish
		// point's position and heading. A level outside 1 to 10 leaves both where the scene placed
		// them.
		int k = PlayerPrefs.GetInt("CurrentLevel");
		if(k == 1)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(-15.7f,5.4f,-141.16f);
			finishPoint.transform.rotation = Quaternion.Euler(0,96.8f,0);
		}
		
		if(k == 2)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(77.2f,5.4f,85.82f);
			finishPoint.transform.rotation = Quaternion.Euler(0,56.7f,0);
		}
		else if(k == 3)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(143.42f,5.4f,31.27f);
			finishPoint.transform.rotation = Quaternion.Euler(0,-35.4f,0);
		}
		else if(k == 4)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(-118.75f,5.4f,63f);
			finishPoint.transform.rotation = Quaternion.Euler(0,14,0);
		}
		
		else if(k == 5)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(-128.28f,5.4f,27.2f);
			finishPoint.transform.rotation = Quaternion.Euler(0,15,0);
		}
		
		else if(k == 6)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(-136f,5.4f,-57.3f);
			finishPoint.transform.rotation = Quaternion.Euler(0,-10,0);
		}
		
		else if(k == 7)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(130.2f,5.4f,-123.37f);
			finishPoint.transform.rotation = Quaternion.Euler(0,58,0);
		}
		
		else if(k == 8)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(77.4f,5.4f,86f);
			finishPoint.transform.rotation = Quaternion.Euler(0,55,0);
		}
		
		else if(k == 9)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(-117f,5.4f,72.7f);
			finishPoint.transform.rotation = Quaternion.Euler(0,7.94f,0);
		}
		
		else if(k == 10)
		{
			car.transform.localPosition = new Vector3(170.56f,0.27f,190.45f);
			car.transform.rotation = Quaternion.Euler(0,180,0);
			finishPoint.transform.localPosition = new Vector3(-30.3f,5.4f,170f);
			finishPoint.transform.rotation = Quaternion.Euler(0,-100.47f,0);
		}
		
		// Clears only this level's stored coins, e.g. CurrentLevel 4 sets "Coins4" to 0, so the
		// total shown by Update counts this attempt's coins for the level being played.
		PlayerPrefs.SetInt("Coins" + PlayerPrefs.GetInt("CurrentLevel"),0);
	}

	void stuck()
	{
		print ("IN Stuck");
		// Freezes game time and pauses all audio together.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	
	void Update()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Speed bands: below 1 plays idle, between 1 and 20 walk, above 20 run. A speed of exactly
		// 1 or exactly 20 matches no band, so the clip already playing continues.
		if(car.GetComponent<RCCCarControllerV2> ().speed < 1f)
		{
			anim.Play ("Horse_Idle");
		}
		else if(car.GetComponent<RCCCarControllerV2> ().speed > 1f && car.GetComponent<RCCCarControllerV2> ().speed < 20f)
		{
			// In reverse gear the clip speed is set to -1 so the gait plays backwards; it is set
			// back to 1 when moving forward.
			if(car.GetComponent<RCCCarControllerV2>().reverseGear)
			{
				anim["Horse_Walk"].speed = -1;
			}
			else
			{
				anim["Horse_Walk"].speed = 1;
			}
			anim.Play ("Horse_Walk");
		}
		else if(car.GetComponent<RCCCarControllerV2> ().speed > 20f)
		{
			if(car.GetComponent<RCCCarControllerV2>().reverseGear)
			{
				anim["Horse_Run"].speed = -1;
			}
			else
			{
				anim["Horse_Run"].speed = 1;
			}
			anim.Play ("Horse_Run");
		}

		totalCoins = PlayerPrefs.GetInt("Coins1") + PlayerPrefs.GetInt("Coins2") + PlayerPrefs.GetInt("Coins3") + PlayerPrefs.GetInt("Coins4") + PlayerPrefs.GetInt("Coins5") + PlayerPrefs.GetInt("Coins6") + PlayerPrefs.GetInt("Coins7") + PlayerPrefs.GetInt("Coins8") + PlayerPrefs.GetInt("Coins9") + PlayerPrefs.GetInt("Coins10");
		coins.text = totalCoins.ToString ();
	}
	
	/// <summary>
	/// Slides the pause screen off to y 15 and calls ColorChange when the tween ends. Time runs at
	/// 1.3, the same race speed StartRace uses. The car to unfreeze is taken from the camera's
	/// playerCar.
	/// </summary>
	void resume_game(){
		iTween.MoveTo(GameObject.Find("pause_screen"), iTween.Hash("y", 15, "time", 0.7f, "delay",0f, "easetype",iTween.EaseType.linear,"oncomplete","ColorChange","oncompletetarget",gameObject));
		car.GetComponent<CollisionScript>().paus = false;
		Time.timeScale = 1.3f;
		mainPlayer = m_camera.GetComponent<RCCCarCamera>().playerCar.gameObject;
		mainPlayer.GetComponent<Rigidbody>().isKinematic = false;
		AudioListener.pause = false;
	}
	
	/// <summary>
	/// Restores the HUD after a pause: full scale on Gas and Brake, opaque white on both canvas
	/// images, the jump button shown, and timer, pause button and lap panel moved back to their
	/// local positions.
	/// </summary>
	void ColorChange(){
			GameObject.Find("Gas").GetComponent<RectTransform>().localScale = Vector3.one;
			GameObject.Find("Brake").GetComponent<RectTransform>().localScale = Vector3.one;
			canvasRight.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			canvasLeft.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
			car.GetComponent<CollisionScript>().jumpButton.SetActive(true);
			iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("x", 0, "y", 2.1f, "z", 3.5f, "time", 0.1f, "islocal", true, "delay",0f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash("x",3.34f, "y", 1.37f, "z", 3.5f, "time", 0.1f, "islocal", true, "delay", 0f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Laps Back"), iTween.Hash("x",-3.59f, "y", 0.42f, "z", 3.5f, "time", 0.1f, "islocal", true, "delay", 0f, "easetype",iTween.EaseType.linear));
	}
	
	void goto_menu(){
		// Reset before loading so the menu scene does not inherit a paused timeScale of 0.
		Time.timeScale = 1;
		TsAdsManager.VisibleAdmob();
		TsAdsManager.ShowAdmobInterstitial();
		Application.LoadLevel("menu"); 
	}
	
	void replay_game(){
		Time.timeScale = 1.3f;
		// Writes CurrentLevel back unchanged, so reloading "derby" runs Start again for the same
		// level.
		int c = PlayerPrefs.GetInt("CurrentLevel");
		PlayerPrefs.SetInt("CurrentLevel",c);
		loading.SetActive(true);
		Application.LoadLevel("derby"); 
	}
	
	void start_level(){
		// Slides the task screen up and then begins the countdown through Three as the tween's
		// oncomplete callback.
		iTween.MoveTo(GameObject.Find("level_task_screen"), iTween.Hash("x",0, "y", 15, "time", 0.7f, "islocal", true, "easetype",iTween.EaseType.linear,"oncomplete","Three","oncompletetarget",gameObject));
	}
	void StartingCamera()
	{
		m_camera.SetActive(false);
		// Skips the countdown and goes to StartRace after 4 seconds of scaled time.
		Invoke("StartRace",4);
	}
	
	/// <summary>
	/// Countdown timing from Three: Two at 1.5 s, One at 3 s, Go at 4 s and StartRace at 5 s.
	/// Invoke counts scaled time, and Start has set the scale to 1.
	/// </summary>
	void Three()
	{
		three.SetActive(true);
		m_camera.SetActive(false);
		startingCam1.SetActive(true);
		Invoke("Two",1.5f);
	}
	
	void Two()
	{
		three.SetActive(false);
		two.SetActive(true);
		startingCam1.SetActive(false);
		startingCam2.SetActive(true);
		Invoke("One",1.5f);
	}
	
	void One()
	{
		two.SetActive(false);
		one.SetActive(true);
		startingCam2.SetActive(false);
		startingCam3.SetActive(true);
		Invoke("Go",1);
	}
	
	void Go()
	{
		one.SetActive(false);
		go.SetActive(true);
		Invoke("StartRace",1);
	}
	
	void StartRace()
	{
		go.SetActive(false);
		m_camera.SetActive(true);
		startingCam3.SetActive(false);
		Time.timeScale = 1.3f;
		AudioListener.pause = false;
		levelStarted = true;
		
		car.GetComponent<CollisionScript>().showCanvas();
		
		ShowIt ();
		
		int c = PlayerPrefs.GetInt("CurrentLevel");
		// CurrentLevel must be 1 to 10 here: level 1 enables levels_hurdles[0], level 10 enables
		// levels_hurdles[9].
		levels_hurdles[c-1].SetActive(true);
		

		car.GetComponent<Rigidbody>().isKinematic = false;
		// Sets the race time limit in seconds. It runs after tk2dcam.Start has set 200, so it
		// replaces that value; e.g. level 5 gives 70, shown as "01:10".
		if(c == 1)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 100;
		}
		else if(c == 2)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 100;
		}
		else if(c == 3)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 100;
		}
		else if(c == 4)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 90;
		}
		else if(c == 5)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 70;
		}
		else if(c == 6)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 100;
		}
		else if(c == 7)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 90;
		}
		else if(c == 8)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 80;
		}
		else if(c == 9)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 65;
		}
		else if(c == 10)
		{
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 85;
		}
	}
	
	/// <summary>
	/// ShowIt and HideIt call each other every 5 seconds, scaling the alert message up and down
	/// over 0.7 s, for as long as the object lives.
	/// </summary>
	void ShowIt()
	{
		iTween.ScaleTo(alertMessage, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.7f, "islocal", true, "easetype",iTween.EaseType.linear));
		Invoke("HideIt",5);
	}
	
	void HideIt()
	{
		iTween.ScaleTo(alertMessage, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.7f, "islocal", true, "easetype",iTween.EaseType.linear));
		Invoke("ShowIt",5);
	}
	
	void next_level(){
		
		int currentLevel = PlayerPrefs.GetInt("CurrentLevel");
		print ("You was playing level" + currentLevel);
			// Advances the saved level by one with no upper bound, then loads the level selection
			// scene.
			PlayerPrefs.SetInt ("CurrentLevel", currentLevel + 1);
			
		Application.LoadLevel("levelselection"); 
	}
	void game_finished(){
		Application.LoadLevel ("menu"); 
	}
}
