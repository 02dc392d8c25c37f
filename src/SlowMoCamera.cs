/*
 * Slows time and swaps to a random ramp camera when a slomo-tagged object enters a ramp trigger;
 * TimeOne later restores both.
 */
using UnityEngine;

public class SlowMoCamera : MonoBehaviour {

	public GameObject[] rampCameras;
	public GameObject m_camera;
	private int rc;
	// Use this for initialization
	void Start () {
		rampCameras[0].SetActive(false);
		rampCameras[1].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void TimeOne ()
	{
		Time.timeScale = 1.0f;
		m_camera.SetActive(true);
		rampCameras[rc].SetActive(false);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "ramp"&& this.gameObject.tag=="slomo")
		{
			print ("ramp Trigg");
			// Integer Random.Range excludes the upper bound, so rc is 0 or 1, one of the two
			// cameras hidden in Start.
			rc=Random.Range(0,2);
			Time.timeScale=0.3f;
			m_camera.SetActive(false);
			rampCameras[rc].SetActive(true);
			// Invoke runs on scaled time, so at 0.3 this fires after about 3.3 real seconds.
			Invoke("TimeOne",1);
		}
	}
}
