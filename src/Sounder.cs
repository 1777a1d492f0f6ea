using UnityEngine;

public class Sounder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps the soundtrack alive across scene loads. The menu checks its tag so a second one
		// is not created.
		DontDestroyOnLoad(gameObject);
	}
}
