using UnityEngine;

public class PositionChecking : MonoBehaviour {

	private int count = 1;
	public tk2dTextMesh pos;

	// Use this for initialization
	void Start () {
		pos=GameObject.Find("PosTextMesh").GetComponent<tk2dTextMesh>();
	}
	void OnTriggerEnter(Collider c) {
		if(c.gameObject.tag=="horse1" || c.gameObject.tag=="horse2" || c.gameObject.tag=="horse3" || c.gameObject.tag=="horse4" || c.gameObject.tag=="horse5" || c.gameObject.tag=="horse6" || c.gameObject.tag=="horse7") {	
			count++;
			if(count==8) {
				// count is the player's place: each horse adds 1, so after all seven the text shows
				// 8 and this trigger switches itself off.
				pos.text=count.ToString();
				count=0;
				gameObject.SetActive(false);
			}
		}
		if(c.gameObject.tag=="Player") {
			// With no horse through first, the player is shown as 1.
			if(count==0) {
				count++;
			}
			pos.text=count.ToString();
			count=0;
			gameObject.SetActive(false);
		}
	}
}
