/*
 * Keeps a single instance alive across scene loads; any later duplicate destroys its own object
 * during Awake.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {
	static BgSoundController instance = null;
	public static BgSoundController Instance {
		get{return instance;	}
	}
	void Awake() {
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
