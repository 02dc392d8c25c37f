/*
 * Turns three crane parts with iTween on request. Each Move method starts a constant-speed local
 * rotation of body, arm or secondArm toward a fixed angle and resumes tweens on that part. Each
 * Stop method cancels that part's tweens, so a move lasts until its target is reached or the
 * matching Stop runs.
 */
using UnityEngine;

public class ManualCraneController : MonoBehaviour {

  	public GameObject body;
    public GameObject arm;
    public GameObject secondArm;


	// Use this for initialization
	void  Start (){}
	
	// Update is called once per frame
	void  Update (){}
			
	void  MoveBodyRight ()
	{
		// A target of 1080 degrees is three full turns, giving a long run in either direction
		// before the target is reached.
		iTween.RotateTo(body,iTween.Hash( "z", 1080, "speed", 18f, "isLocal", true, "easetype", iTween.EaseType.linear ));
		iTween.Resume (body);
	}

	void  MoveBodyLeft ()
	{
		iTween.RotateTo(body,iTween.Hash( "z", -1080, "speed", 18f, "isLocal", true, "easetype", iTween.EaseType.linear ));
		iTween.Resume (body);
	}

	void  MoveArmUp ()
	{
		iTween.RotateTo(arm,iTween.Hash( "x", -17, "speed", 14f, "isLocal", true, "easetype", iTween.EaseType.linear ));
		iTween.Resume (arm);
	}

	void  MoveArmDown ()
	{
		// The arm only moves between local x -17 and -14, while secondArm ranges from -44 to 6.
		iTween.RotateTo(arm,iTween.Hash( "x", -14, "speed", 14f, "isLocal", true, "easetype", iTween.EaseType.linear ));
		iTween.Resume (arm);
	}


	void  MoveSecondArmUp ()
	{
		iTween.RotateTo(secondArm,iTween.Hash( "x", -44, "speed", 14f, "isLocal", true, "easetype", iTween.EaseType.linear ));
		iTween.Resume (secondArm);
	}

	void  MoveSecondArmDown ()
	{
		iTween.RotateTo(secondArm,iTween.Hash( "x", 6, "speed", 14f, "isLocal", true, "easetype", iTween.EaseType.linear ));
		iTween.Resume (secondArm);
	}

	void  StopRotatingBody ()
	{
		iTween.Stop (body);
	}

	void  StopRotatingArm ()
	{
		iTween.Stop (arm);
	}
	void  StopRotatingSecondArm ()
	{
		iTween.Stop (secondArm);
	}



}
