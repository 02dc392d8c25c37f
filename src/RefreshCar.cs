using UnityEngine;

public class RefreshCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Lifts the car 3 units and shifts it 1 along x and z.
	/// </summary>
	void ResetCar() {
		transform.position = new Vector3(transform.position.x + 1.0f, transform.position.y + 3.0f, transform.position.z + 1.0f);
	}
}
