/*
 * Runs the race timer and the pause, jump and game-over controls, reading the flags kept on the
 * car's CollisionScript. Update subtracts frame time from count and shows it as mm:ss. Once count
 * reaches zero while the race is not over, finished or paused, it hides the HUD, slides in the
 * game-over screen, freezes the car and sets game_over so this runs once. That tween ends in
 * unityAdd, which shows an ad and then stops time through stuck. pause_game slides in the pause
 * screen, and timeZero stops time when it arrives. Jump lifts the car and slows time, and FalseIt
 * and TrueButton undo these after delays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class tk2dcam : MonoBehaviour
{
public tk2dTextMesh timer;
public tk2dTextMesh coins ;

	/// <summary>
	/// Seconds remaining; playDerby.StartRace replaces the 200 set in Start with a per-level limit.
	/// </summary>
	public float count = 200f;

	public GameObject car;
	public GameObject mainPlayer;
	public GameObject map;
	public GameObject jumpBtn;
	bool gameover;
	bool jumping;

	void Start()
	{
		timer = GameObject.Find ("Timer").GetComponent<tk2dTextMesh>();

		gameover = false;
		count = 200;
	}
	

	
	void Update () 
	{
		bool isLevelFinished = car.GetComponent<CollisionScript>().level_completed;
		gameover = car.GetComponent<CollisionScript>().game_over;
		if (count <= 0&&!gameover && !isLevelFinished &&!car.GetComponent<CollisionScript>().paus)
		{
			iTween.MoveTo(GameObject.Find("timer"), iTween.Hash( "y", 8, "time", 0f, "delay",0f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash("y", 8, "time", 0f, "delay", 0f, "easetype",iTween.EaseType.linear));
			car.GetComponent<CollisionScript>().hideCanvas();
			iTween.MoveTo(GameObject.Find("game_over_screen"), iTween.Hash( "y", 0f, "time", 0.9f, "delay",0f, "easetype",iTween.EaseType.easeOutElastic,"oncomplete","unityAdd","oncompletetarget",gameObject));
			car.GetComponent<Rigidbody>().isKinematic = true;
			car.GetComponent<CollisionScript>().game_over = true;


		}

		count -= Time.deltaTime;

		// E.g. count 75.4 gives minutes 1 and seconds 15, shown as "01:15".
		float fMinutes = Mathf.FloorToInt(count/60);
		float fSeconds = Mathf.FloorToInt(count%60);

		timer.text = string.Format("{0:00}:{1:00}",fMinutes,fSeconds);

		// While jumping, the car moves forward 10 units per second of scaled time.
		if(jumping)
			car.transform.Translate(Vector3.forward * Time.deltaTime * 10);
	}


	
	void unityAdd()
	{
		car.GetComponent<CollisionScript>().hideCanvas();
		TsAdsManager.ShowUnityAd();
		Invoke ("stuck",0.1f);
	}
	void stuck()
	{
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	void pause_game(){
		if (!car.GetComponent<CollisionScript>().level_completed && !car.GetComponent<CollisionScript>().game_over) {
			car.GetComponent<CollisionScript>().paus = true;
			car.GetComponent<Rigidbody>().isKinematic = true;
			car.GetComponent<CollisionScript>().hideCanvas();
			AudioListener.pause = true;
			
			iTween.MoveTo(GameObject.Find("pause_screen"), iTween.Hash(  "y", 0, "time", 0.25f, "delay",0.1f, "easetype",iTween.EaseType.linear , "oncomplete", "timeZero", "oncompletetarget", gameObject));
			iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("y", 8, "time", 0, "delay",0f, "easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash("y", 8, "time", 0, "delay", 0f, "easetype",iTween.EaseType.linear));
		} 

	}
	

	/// <summary>
	/// Gravity is off and time runs at 0.7 until FalseIt at 0.4 scaled seconds. The button is
	/// disabled until TrueButton at 1.3 scaled seconds, which blocks a second jump.
	/// </summary>
	void Jump(){
		if (jumping == false) {
				car.GetComponent<Rigidbody> ().useGravity = false;
				car.transform.position = new Vector3 (car.transform.position.x, car.transform.position.y + 1.9f, car.transform.position.z);
				jumping = true;
				jumpBtn.GetComponent<tk2dButton>().enabled = false;
				Time.timeScale = 0.7f;
				Invoke ("FalseIt", 0.4f);
				Invoke ("TrueButton", 1.3f);
		}
	}
	void FalseIt(){
		Time.timeScale = 1.3f;
		car.GetComponent<Rigidbody>().useGravity = true;
		jumping = false;
	}
	void TrueButton(){
		jumpBtn.GetComponent<tk2dButton>().enabled = true;
	}

	void timeZero()
	{
		Time.timeScale = 0;
	}
	
	void ResetCar()
	{
		// Acts only while the main camera is active, nudging the player car up 3 and by 1 on x and
		// z.
		if (car.GetComponent<CollisionScript>().m_camera.activeSelf)
		{
			mainPlayer = car.GetComponent<CollisionScript>().m_camera.GetComponent<RCCCarCamera>().playerCar.gameObject;
			mainPlayer.transform.position = new Vector3(mainPlayer.transform.position.x + 1,mainPlayer.transform.position.y + 3,mainPlayer.transform.position.z + 1);
		}
	}
	IEnumerator del()
	{
		yield return new WaitForSeconds(1);
		Time.timeScale = 0;
	}
}
