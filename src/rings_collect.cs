/*
 * Handles the player touching a ring. An end marker activates the CollisionScript point on
 * Model_Sedan. A normal ring raises GameManager's rings_collected count, activates the next
 * numbered ring under the current level object and hides itself. The mode saved in PlayerPrefs
 * picks which level number names that parent.
 */
using UnityEngine;

public class rings_collect : MonoBehaviour {
	
	/// <summary>
	/// Per-instance link to the ring that follows this one, null when there is none.
	/// </summary>
	private bool once = false;
	private GameObject nextPoint;

	// Use this for initialization
	void Start () {

	}
	
	void OnTriggerEnter(Collider other) {

		
		if(other.tag == "Player"){

		if(gameObject.tag == "pointEnd"){
			
			GameObject.Find("Model_Sedan").GetComponent<CollisionScript>().point.SetActive(true);
			
			gameObject.SetActive(false);
			
		}
		else
		if(gameObject.tag == "point"){
			
			GameManager.Instance.rings_collected +=1;

			if(PlayerPrefs.GetInt("Mode") == 1){
				
			// In Derby the rings are the level's coins.
			PlayerPrefs.SetInt("Coins" + PlayerPrefs.GetInt("CurrentLevel"), GameManager.Instance.rings_collected);
			// Rings must be named "point (n)" in order. After the second ring is collected the
			// count is 2, so this looks for "point (3)".
			if( GameObject.Find("Level" + PlayerPrefs.GetInt("CurrentLevel")).transform.FindChild("point (" + (GameManager.Instance.rings_collected + 1) + ")")){
				nextPoint = GameObject.Find("Level" + PlayerPrefs.GetInt("CurrentLevel")).transform.FindChild("point (" + (GameManager.Instance.rings_collected + 1) + ")").gameObject;
			}
				else{
					nextPoint = null;
				}
			
			}
			else
				if(PlayerPrefs.GetInt("Mode") == 2){
				
				// Mode 2 finds the level parent by levelConditions instead of CurrentLevel and
				// does not save coins.
				if( GameObject.Find("Level" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected + 1) + ")")){
					nextPoint = GameObject.Find("Level" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected + 1) + ")").gameObject;
				}
				else{
					nextPoint = null;
				}
				
			}

			// In any other mode nextPoint is not assigned here, so it keeps its earlier value,
			// which is null unless set before.
			if(nextPoint){
				nextPoint.SetActive(true);
			}

			gameObject.SetActive(false);
			
		}
		}
	
	}
	
	void FadeColor(){
		// Sets the timer's ring material to a dark grey, and WohiColor restores a lighter grey one
		// second later.
		GameObject.Find("timer").GetComponent<playDerby>().ringMat.color = new Color32(20,20,20,255);
		Invoke("WohiColor",1);
	}
	
	void WohiColor(){
		GameObject.Find("timer").GetComponent<playDerby>().ringMat.color = new Color32(170,170,170,255);
	}
	
	void FalseIt(){
		gameObject.SetActive(false);
	}
	
}
