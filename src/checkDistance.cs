/*
 * While hitAllPoints is set and the player is within one unit of this object, a progress bar is
 * shown and its clipped fill grows each frame; the fill only reaches full width when the player's
 * yaw is also within four degrees of this object's. A full bar advances the saved Level through
 * openLock and then calls levelComplete on the player's CollisionScript. Leaving the one-unit
 * range hides the bar and resets the fill counter.
 */
using UnityEngine;
using UnityEngine.UI;


public class checkDistance : MonoBehaviour {

	public GameObject bar;
	public GameObject filling;

	public GameObject player;

	public float speed = 0.7f;
	/// <summary>
	/// Fill counter, advanced by Time.deltaTime times speed, and reset to 0 when the player leaves
	/// range.
	/// </summary>
	private float increse;
	private float increse2;
	private float xDist;
	private float distance;
	private float y_euler;

	public bool once;
	public bool hitAllPoints;

	void Start() {
		once = false;
		hitAllPoints = false;
	}

	// Update is called once per frame
	void Update () {
		if(hitAllPoints){
			distance = Vector3.Distance(player.transform.position, gameObject.transform.position);
			y_euler = player.transform.eulerAngles.y - gameObject.transform.eulerAngles.y;

			if(distance >= -1F && distance <= 1F ){
				bar.SetActive(true);
				
				// The unaligned fill sets width to increse and stops once increse reaches 0.5, so
				// without alignment the bar stays near half width and never completes.
				if(increse < 0.5F) {
					filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0, increse += Time.deltaTime * speed, 1);
				}

				if(y_euler >= -4F && y_euler <= 4F){
					
					bar.SetActive(true);

					// When aligned, increse grows a second time this frame and the width becomes
					// half of it, so completion needs increse to reach 2. At speed 0.7 with both
					// steps adding, that takes about 2 / 1.4 ≈ 1.4 s of aligned time.
					filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0, (increse += Time.deltaTime * speed) / 2F, 1);
				}

				

				if(bar.activeSelf){
					// This reads the width set last this frame, which is the aligned half-value
					// whenever alignment held.
					if(filling.GetComponent<tk2dClippedSprite>().ClipRect.width >= 1){
						
						openLock();
						
						player.GetComponent<CollisionScript>().levelComplete();
						
					}
				}



			}
			else{
				bar.SetActive(false);

				increse = 0;
				increse2 = 0;
			}

		}
	}

	public void openLock(){

		// Acts only when the saved levelConditions equals the saved Level. Level then moves up by
		// one from 1 through 7, ending at 8, and any other value is left unchanged.
		if(PlayerPrefs.GetInt("levelConditions") == PlayerPrefs.GetInt("Level") ){

			
			if(PlayerPrefs.GetInt("Level") == 1){
				print ("L1");
				PlayerPrefs.SetInt("Level", 2);
			}else
				if(PlayerPrefs.GetInt("Level") == 2){
				print ("L2");
				
				PlayerPrefs.SetInt("Level", 3);
			}
			else
				if(PlayerPrefs.GetInt("Level") == 3){
				print ("L3");
				PlayerPrefs.SetInt("Level", 4);
			}else
				if(PlayerPrefs.GetInt("Level") == 4){
				print ("L4");
				PlayerPrefs.SetInt("Level", 5);
			}else
				if(PlayerPrefs.GetInt("Level") == 5){
				print ("L5");
				PlayerPrefs.SetInt("Level", 6);
			}else
				if(PlayerPrefs.GetInt("Level") == 6){
				print ("L6");
				PlayerPrefs.SetInt("Level", 7);
			}else
				if(PlayerPrefs.GetInt("Level") == 7){
				print ("L7");
				PlayerPrefs.SetInt("Level", 8);
			}

		}
	}

	void showChart(){
		// The once flag limits the Chartboost call to one per component instance.
		if(!once){
			TsAdsManager.ShowChartboost();
			once = true;
		}
	}



	
}
