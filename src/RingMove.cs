using UnityEngine;

public class RingMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Move ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Move()
	{
		// Spins to 1080 degrees, which is three turns, about local z at speed 9, looping.
		iTween.RotateTo(gameObject,iTween.Hash("z", 1080f, "speed", 9f, "isLocal", true, "looptype",iTween.LoopType.loop));
	}
	void AgainMove()
	{
		iTween.RotateTo(gameObject,iTween.Hash("z", 0f,"time",5f, "speed", 9f, "isLocal", true, "looptype",iTween.LoopType.loop, "oncomplete", "Move", "oncompletetarget", gameObject));
	}
}
