using UnityEngine;

/// <summary>
/// Moving the horse to see the direction
/// </summary>
public class Look_AtRight : MonoBehaviour {
	
	public Transform mainTarget			= null;
	public float speed					= 5f;
	// Update is called once per frame
	
	void Update () {
		// Moves before turning, so each step uses last frame's facing toward mainTarget.
		transform.Translate(Vector3.right * speed * Time.deltaTime);
		transform.LookAt(mainTarget);
	}
}
