/*
 * Runs a horse race from the player's rider. Trigger contacts with ramps, obstacles and finish
 * lines change the time scale, cameras and race state, and collision contacts drain a stamina bar.
 * Settings come from PlayerPrefs keys such as HorseNumber, Mode and CurrentLevel, which are read
 * in Start and again on each contact. The flags ikVari, level_completed and game_over keep a
 * finish, a game over or a ramp effect from running twice. A race finish ranks all eight riders
 * and calls levelComplete, while a run end calls LevelCompleteDerby, which checks saved coins;
 * both slide in result screens with iTween, show an ad, then freeze time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CollisionScript : MonoBehaviour {

	public GameObject car;
	public GameObject point;
	public GameObject finishParticles;
	public GameObject nextBt;
	public GameObject rotateCam;
	public GameObject filling;
	public GameObject jumpButton;
	/// <summary>
	/// Only the first two entries are used, one picked at random for each ramp shot.
	/// </summary>
	public GameObject[] rampCameras;
	public GameObject fadeImg;
	public GameObject m_camera;
	/// <summary>
	/// Alpha values stepped by fadeOut and fadeIn; fadeIn resets them to 0 and 1 when a fade
	/// finishes.
	/// </summary>
	public float tranparancy = 0f;
	public float tranparancy1 = 1f;
	/// <summary>
	/// Set during a ramp slow-motion shot and for one second after a finish; the finish and end
	/// triggers do nothing while it is set.
	/// </summary>
	public bool ikVari;
	public bool first;
	public bool second;
	public bool third;
	public bool game_over;
	public bool collided;
	public bool level_completed;
	public bool paus;

	/// <summary>
	/// The first unset flag, checked in this order, gives the player's place at the finish; Start
	/// clears them all.
	/// </summary>
	public bool firstPos;
	public bool secondPos;
	public bool thirdPos;
	public bool forthPos;
	public bool fifthPos;
	public bool sixthPos;
	public bool seventhPos;
	public bool eightPos;
	public int currentLap;
	public int totalLaps;
	public int int_count;
	private int rc;
	private int myRank;
	public tk2dTextMesh[] jockeyPosition;
	public tk2dTextMesh[] horsePosition;
	public tk2dTextMesh myPosition;
	public tk2dTextMesh distance;

	/// <summary>
	/// Rank for each rider index, where -1 means not yet placed; the finish trigger fills every
	/// entry and levelComplete reads them back as 1-based rows.
	/// </summary>
	public int[] posNumbers = new int[]{-1, -1, -1, -1, -1, -1, -1, -1};
	public string[] jockeyNames = new string[]
	{
		"Elbert", "Daniel", "Jack", "Tony", "Addison", "Mike", "Alex", "Bently"
	};
	public string[] horseNames = new string[]
	{
		"Olaf", "Bobby", "Russel", "Brandy", "Trapper", "Fasty", "Lacey", "Scout"
	};

	public string you = string.Empty;
	public string yourHorse = string.Empty;




	/// <summary>
	/// Fraction that starts at 1 and serves as the width of the stamina bar's clip rectangle; at or
	/// below zero the run ends.
	/// </summary>
	private float stamina = 1;


	public tk2dTextMesh earnedCoins1;
	public tk2dTextMesh earnedCoins2;
	public tk2dTextMesh remainingCoins;
	public tk2dTextMesh collectCoins;
	int CoinsL1=8;
	int CoinsL2=24;
	int CoinsL3=42;
	int CoinsL4=56;
	int CoinsL5=70;
	int CoinsL6=96;
	int CoinsL7=122;
	int CoinsL8=142;
	int CoinsL9=160;
	int CoinsL10=185;

	/// <summary>
	/// Coins needed to pass each level, indexed by CurrentLevel minus one, so CurrentLevel must lie
	/// between 1 and 10.
	/// </summary>
	int[] CoinsLvl = new int[] {8,24,42,56,70,96,122,142,160,185};



	// Use this for initialization
	void Start () {
		// Picks the names at index HorseNumber minus one; with HorseNumber 0 the loop does not run
		// and both names stay empty. Assumes HorseNumber is at most 8.
		for (int i = 1; i <= PlayerPrefs.GetInt("HorseNumber"); i++) 
		{
			if(i == PlayerPrefs.GetInt("HorseNumber"))
			{
				you = jockeyNames [i - 1];
				yourHorse = horseNames [i - 1];
			}
		}

		if (PlayerPrefs.GetInt("Mode") == 1) 
		{
			// In mode 1 the coin target for the level is shown, so CurrentLevel 3 shows 42.
			collectCoins.text = CoinsLvl [PlayerPrefs.GetInt ("CurrentLevel") - 1].ToString ();
		}

		firstPos = false;
		secondPos = false;
		thirdPos = false;
		forthPos = false;
		fifthPos = false;
		sixthPos = false;
		seventhPos = false;
		eightPos = false;
		rotateCam.SetActive (false);
		collided = false;
		int_count = 0;
		game_over = false;



	}

	void TimeOne()
	{
		Time.timeScale = 1.3f;
		m_camera.SetActive(true);
		rampCameras [rc].SetActive (false);
		ikVari=false;
	}


	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.tag == "ramp" && this.gameObject.tag == "Player" && !ikVari) 
		{
			ikVari=true;

			// The integer overload of Range excludes its upper bound, so the result is 0 or 1.
			rc = UnityEngine.Random.Range (0,2);
			// TimeOne later sets the scale to 1.3, not back to 1.
			Time.timeScale = 0.3f;
			m_camera.SetActive(false);
			rampCameras [rc].SetActive (true);

			// Invoke counts scaled time, so at a scale of 0.3 this one-second delay lasts about
			// 3.3 real seconds.
			Invoke("TimeOne",1);
		}


		// level stays 0 for any mode other than 1 or 2, and then the finish and end triggers below
		// do nothing.
		int level = 0;
		Vector3 fromPos = new Vector3 (134.23f, 200, 357.97f);
		if(PlayerPrefs.GetInt("Mode") == 1)
		{
			level = PlayerPrefs.GetInt ("CurrentLevel");
		}
		else if(PlayerPrefs.GetInt("Mode") == 2)
		{
			level = PlayerPrefs.GetInt ("levelConditions");
		}
		if (!level_completed && !game_over && (other.gameObject.tag == "hurdle" || other.gameObject.tag == "rock" || other.gameObject.tag == "gameover"||other.gameObject.tag == "tunnel" && this.gameObject.tag == "Player")) 
		{
			iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("y", 8f, "time", 0f, "delay", 0f,"easetype" , iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash( "y", 8f, "time", 0f,"delay",0f,"easetype", iTween.EaseType.linear));
			hideCanvas();
			// When the slide-in ends, iTween calls unityAdd on this object, which shows an ad and
			// then freezes time.
			iTween.MoveTo(GameObject.Find("game_over_screen_1"),iTween.Hash("y", 0f, "time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear, "oncomplete","unityAdd","oncompletetarget",this.gameObject));

			game_over = true;
		}
		if (other.gameObject.tag == "finish") 
		{
			if (level == 1 || level == 2 || level == 3 || level == 4 || level == 5|| level == 6|| level == 7 || level == 8 || level == 9 || level == 10 || level == 11 || level == 12)
			{
				if (!collided && !game_over && !paus) {
					if (!ikVari) {
						int nextRank = 2;
						ikVari = true;
						level_completed = true;
						m_camera.GetComponent<RCCCarCamera> ().playerCar = null;
						finishParticles.SetActive (true);

						AudioListener.pause = true;
						// The first unset position flag gives the player's place, and nextRank is the
						// next place handed out to the other riders.
						if (!firstPos) {
							firstPos = true;
							myRank = 1;
							nextRank = 2;
						} else if (!secondPos) {
							secondPos = true;
							myRank = 2;
							nextRank = 3;
						} else if (!thirdPos) {
							thirdPos = true;
							myRank = 3;
							nextRank = 4;
						} else if (!forthPos) {
							forthPos = true;
							myRank = 4;
							nextRank = 5;
						} else if (!fifthPos) {
							fifthPos = true;
							myRank = 5;
							nextRank = 6;
						} else if (!sixthPos) {
							sixthPos = true;
							myRank = 6;
							nextRank = 7;
						} else if (!seventhPos) {
							seventhPos = true;
							myRank = 7;
							nextRank = 8;
						} else if (!eightPos) {
							eightPos = true;
							myRank = 8;
						}

						posNumbers [PlayerPrefs.GetInt ("HorseNumber") - 1] = myRank;
						// Every other rider without a rank gets the next place in index order:
						// with HorseNumber 3 and myRank 1, posNumbers becomes 2, 3, 1, 4, 5, 6, 7,
						// 8.
						if (nextRank <= 8) {
							for (int i = 0; i < 8; i++) {
								if (PlayerPrefs.GetInt ("HorseNumber") != (i + 1)) {
									if (posNumbers [i] == -1) {
										posNumbers [i] = nextRank;
										nextRank++;
									}
								}
							}
						}
						print ("My Rank " + myRank);

						// The guard clears after one second, and levelComplete runs after two,
						// once the rotating camera is showing.
						Invoke ("FalseIkVari", 1);
						hideCanvas ();
						m_camera.SetActive (false);
						rotateCam.SetActive (true);

						Invoke ("levelComplete", 2f);
					}
				}
			}
		}

		if (other.gameObject.tag == "end") 
		{
			if (level == 1 || level == 2 || level == 3 || level == 4 || level == 5|| level == 6|| level == 7 || level == 8 || level == 9 || level == 10 || level == 11 || level == 12)
			{
				// The end trigger only completes the run; the coin check in LevelCompleteDerby
				// decides whether it counts as a pass.
				if (!collided && !game_over && !paus && !ikVari) {
					ikVari = true;
					level_completed = true;
					m_camera.GetComponent<RCCCarCamera> ().playerCar = null;
					finishParticles.SetActive (true);

					AudioListener.pause = true;

					Invoke ("FalseIkVari", 1);
					hideCanvas ();
					m_camera.SetActive (false);
					rotateCam.SetActive (true);

					Invoke ("LevelCompleteDerby", 2f);
				}
			}
		}
	}

	void FalseIkVari()
	{
		ikVari = false;
	}
		
	/// <summary>
	/// Hides the HUD by moving the timer, pause and lap panels to y 8, scaling the pedals to zero
	/// and making the arrows transparent. GameObject.Find needs each name to match an active scene
	/// object. showCanvas undoes these changes with fixed local positions.
	/// </summary>
	public void hideCanvas()
	{
		iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("y", 8f, "time", 0f, "delay", 0f,"easetype" , iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash( "y", 8f, "time", 0f,"delay",0f,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Laps Back"), iTween.Hash( "y", 8f, "time", 0.1f,"islocal",true,"delay",0f,"easetype", iTween.EaseType.linear));
		GameObject.Find("Gas").GetComponent<RectTransform>().localScale = Vector3.zero;
		GameObject.Find("Brake").GetComponent<RectTransform>().localScale = Vector3.zero;
		GameObject.Find("Right").GetComponent<Image>().color =  new Color(1, 1, 1, 0);
		GameObject.Find("Left").GetComponent<Image>().color = new Color(1, 1, 1, 0);
		if (PlayerPrefs.GetInt ("Mode") == 1) {
			jumpButton.SetActive(false);
		}
  
	}

	public void showCanvas()
	{
		iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("x",0f,"y", 2.1f, "z", 3.5f,"time", 0.1f, "islocal",true, "delay", 0f,"easetype" , iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash( "x", 3.34f, "y", 1.37f, "z", 3.5f,"time", 0.1f, "islocal",true, "delay",0f,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Laps Back"), iTween.Hash("x", -3.59f, "y", 0.42f, "z", 3.5f, "time", 0.1f, "islocal",true, "delay",0f,"easetype", iTween.EaseType.linear));
		GameObject.Find("Gas").GetComponent<RectTransform>().localScale = Vector3.one;
		GameObject.Find("Brake").GetComponent<RectTransform>().localScale = Vector3.one;
		GameObject.Find("Right").GetComponent<Image>().color =  new Color(1f, 1f, 1f, 1f);
		GameObject.Find("Left").GetComponent<Image>().color =  new Color(1f, 1f, 1f, 1f);
		if (PlayerPrefs.GetInt ("Mode") == 1) {
			jumpButton.SetActive(true);
		}
  
	}
	/// <summary>
	/// Called when a completion screen finishes sliding in; unityAdd does the same for the game
	/// over screen. stuck then sets the time scale to zero and pauses audio 0.1 seconds later.
	/// </summary>
	void chartAdd()
	{
		hideCanvas();
		TsAdsManager.ShowChartboost();
		Invoke ("stuck", 0.1f);
	}
	void unityAdd()
	{
		hideCanvas ();
		TsAdsManager.ShowUnityAd ();
		Invoke ("stuck", 0.1f);
	}
	void stuck()
	{
		print("IN Stuck");
		Time.timeScale = 0;
		AudioListener.pause = true;
	}




	/// <summary>
	/// Writes each rider's names into the row for its rank, highlights the player's row in green,
	/// and unlocks the next level only for a first place.
	/// </summary>
	public void levelComplete()
	{

		level_completed = true;
		AudioListener.pause = true; 
		hideCanvas();
		for (int i = 0; i < 8; i++) 
		{
			// Needs every posNumbers entry to lie between 1 and 8; rider i with rank 4 goes into
			// row index 3.
			jockeyPosition [posNumbers[i] - 1].text = jockeyNames [i];
			horsePosition [posNumbers[i] - 1].text = horseNames[i];
		}
		jockeyPosition [myRank - 1].color = new Color32(158, 221, 13, 255);
		horsePosition [myRank - 1].color = new Color32(158, 221, 13, 255);
		if(myRank == 1)
		{
			int k = PlayerPrefs.GetInt ("Level");
			// Unlocks one level only when the player wins their highest unlocked level, up to 10:
			// Level 4 with levelConditions 4 becomes 5, while a replay of level 2 changes nothing.
			if(k == PlayerPrefs.GetInt ("levelConditions")&&k<10)
			{
				k++;
				PlayerPrefs.SetInt("Level", k);
				print("level updated to "+ k);
			}
			if (PlayerPrefs.GetInt("levelConditions") == 10) 
			{
				iTween.MoveTo(GameObject.Find("game_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear, "oncomplete","chartAdd","oncompletetarget",this.gameObject));
			}
			else 
			{
				iTween.MoveTo(GameObject.Find("level_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear, "oncomplete","chartAdd","oncompletetarget",this.gameObject));
			}

		}
		else 
		{
			// Any place below first disables the next button and dims it to alpha 100 of 255, then
			// shows the same level complete screen.
			nextBt.GetComponent<tk2dButton> ().enabled = false;
			nextBt.GetComponent<tk2dSprite>().color=new Color32(255,255,255,100);
			iTween.MoveTo(GameObject.Find("level_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear, "oncomplete","chartAdd","oncompletetarget",this.gameObject));

		}


	}
	public void LevelCompleteDerby()
	{
		level_completed = true;
		AudioListener.pause = true; 
		hideCanvas();
		// Sums the coins saved under ten per-level keys; a key that was never set counts as zero.
		int totalCoins = (PlayerPrefs.GetInt ("Coins1") + PlayerPrefs.GetInt ("Coins2") + PlayerPrefs.GetInt ("Coins3") + PlayerPrefs.GetInt ("Coins4") + PlayerPrefs.GetInt ("Coins5") + PlayerPrefs.GetInt ("Coins6") + PlayerPrefs.GetInt ("Coins7") + PlayerPrefs.GetInt ("Coins8") + PlayerPrefs.GetInt ("Coins9") + PlayerPrefs.GetInt ("Coins10"));

		// calculate total coins generated in a level to check intellibility of next level.
		if(totalCoins>= CoinsLvl[PlayerPrefs.GetInt("CurrentLevel")-1])
		{
			earnedCoins1.text = totalCoins.ToString ();

			int k = PlayerPrefs.GetInt ("LevelLock");


			if(k == PlayerPrefs.GetInt ("CurrentLevel")&&k<10)
			{
				k++;
				PlayerPrefs.SetInt("LevelLock", k);
				print("level updated to "+ k);
			}
			if (PlayerPrefs.GetInt("CurrentLevel") == 10)
			{
				iTween.MoveTo(GameObject.Find("game_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear, "oncomplete","chartAdd","oncompletetarget",this.gameObject));
			}
			else 
			{
				iTween.MoveTo(GameObject.Find("level_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear, "oncomplete","chartAdd","oncompletetarget",this.gameObject));
			}
		}
		else if(totalCoins<CoinsLvl[PlayerPrefs.GetInt("CurrentLevel")-1])
		{
			earnedCoins2.text = totalCoins.ToString ();
			int coinsLeft = CoinsLvl [PlayerPrefs.GetInt ("CurrentLevel") - 1] - totalCoins;
			remainingCoins.text = coinsLeft.ToString ();
			iTween.MoveTo(GameObject.Find("LessCoinScreen"), iTween.Hash("y", 0f, "time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear, "oncomplete","chartAdd","oncompletetarget",this.gameObject));
		}
	}
		

	void Update () 
	{
		// The cast truncates the speed, so 57.9 is shown as 57.
		distance.text = ((int)car.GetComponent<RCCCarControllerV2>().speed).ToString ();
	}

	public void start_fading()
	{
		StartCoroutine(fadeOut());
	}


	/// <summary>
	/// Raises the fade image's alpha by 0.1 every 0.07 seconds, each step in a newly started
	/// coroutine, until it reaches 1. After a further 0.3 seconds, fadeIn lowers it by 0.1 every
	/// 0.15 seconds.
	/// </summary>
	public IEnumerator fadeOut()
	{
		fadeImg.SetActive(true);
		yield return new WaitForSeconds(0.07f);
		Color colr = fadeImg.GetComponent<Image>().color;
		tranparancy =  tranparancy + 0.1f;
		colr.a = tranparancy;
		fadeImg.GetComponent<Image>().color =colr; 

		if(fadeImg.GetComponent<Image>().color.a < 1f)
		{
			StartCoroutine(fadeOut());
		}
		else
		{
			yield return new WaitForSeconds(0.3f);
			StartCoroutine(fadeIn());

		}



	}
	IEnumerator fadeIn()
	{
		yield return new WaitForSeconds(0.15f);
		Color colr = fadeImg.GetComponent<Image>().color;
		tranparancy1 =  tranparancy1 - 0.1f;
		colr.a = tranparancy1;
		fadeImg.GetComponent<Image>().color =colr; 

		if(fadeImg.GetComponent<Image>().color.a > 0f)
		{
			StartCoroutine(fadeIn());
		}
		else
		{
			// Tells the shared manager the fade has finished; the counters are reset so the next
			// fade starts from clear again.
			GameManager.Instance.FadeProcess = true;
			tranparancy = 0;
			tranparancy1 = 1;
			fadeImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
			fadeImg.SetActive(false);
		}

	}
	void OnCollisionEnter(Collision c)
	{
		// Hits after the finish or the end of the run cost no stamina.
		if (!level_completed && !game_over) {
			// Hits tagged gameover cost 0.3 stamina, and hurdles or horse1 to horse7 cost 0.1, so
			// four gameover hits take stamina from 1 to below zero.
			if (c.gameObject.tag == "gameover" || c.gameObject.tag == "hurdle" || c.gameObject.tag == "horse1" || c.gameObject.tag == "horse2" || c.gameObject.tag == "horse3" || c.gameObject.tag == "horse4" || c.gameObject.tag == "horse5" || c.gameObject.tag == "horse6" || c.gameObject.tag == "horse7") {
				if (c.gameObject.tag == "gameover") {
					stamina -= 0.3f;
				} else {
					stamina -= 0.1f;
				}
				// The clip width equals stamina, so at 0.7 the bar shows seventy percent.
				filling.GetComponent<tk2dClippedSprite> ().ClipRect = new Rect (0f, 0f, stamina, 1f);
				if (stamina <= 0) {
					GameOver ();
				}

			}
		}

	}

	/// <summary>
	/// Uses the same steps as the obstacle trigger: hides the HUD, slides in the game over screen
	/// that leads to the ad, and sets game_over so later hits, finishes and obstacles are ignored.
	/// </summary>
	public void GameOver()
	{
		Debug.Log ("gameover");
		iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("y", 8f, "time", 0f, "delay", 0f,"easetype" , iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash( "y", 8f, "time", 0f,"delay",0f,"easetype", iTween.EaseType.linear));
		hideCanvas();
		iTween.MoveTo(GameObject.Find("game_over_screen_1"),iTween.Hash("y", 0f, "time", 0.5f,"delay", 0.5f,"easetype", iTween.EaseType.linear, "oncomplete","unityAdd","oncompletetarget",this.gameObject));

		game_over = true;


	}


}
