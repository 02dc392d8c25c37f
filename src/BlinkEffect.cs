/*
 * Makes a tk2d sprite blink forever by switching its alpha between 0 and 1, with a random pause of
 * up to one second after each switch.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect ());
	}
	// Update is called once per frame
	void Update () {
	}

	IEnumerator blinkEffect()
	{
		gameObject.GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		yield return new WaitForSeconds(Random.Range(0.0f,1.0f));
		gameObject.GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
				yield return new WaitForSeconds(Random.Range(0.0f,1.0f));
				// Each cycle starts a fresh coroutine instead of looping.
				StartCoroutine (blinkEffect ());
	}
}
