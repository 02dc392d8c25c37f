using UnityEngine;

/// <summary>
/// Sets b1 and b2 to fixed, mirror-image rotations when asked.
/// </summary>
public class setRotation : MonoBehaviour {
public GameObject b1;
public GameObject b2;
	// Use this for initialization
	void Start () {
	
		}
	

	// Update is called once per frame
	void Update () {
	
		}

	public void setB1()
	{
	b1.transform.rotation =Quaternion.Euler(0f, -90f, 90f);
	}

	public void setB2()
	{
		b2.transform.rotation =Quaternion.Euler(0f, 90f, -90f);
	}
}
