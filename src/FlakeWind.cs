using UnityEngine;

public class FlakeWind : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Random tilt between -50 and 50 degrees so snowflakes differ each freeze.
		transform.Rotate (new Vector3(0,0,Random.Range(-50,50)));
		GameObject.FindGameObjectWithTag ("bg").GetComponent<SpriteRenderer> ().color = new Color32 (0, 160, 255, 255);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
