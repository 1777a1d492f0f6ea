using UnityEngine;
using UnityEngine.UI;

public class GeldView : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Refresh ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Refresh(){
		float geld = PlayerPrefs.GetFloat ("geld");
		// Gold is stored as a float but shown truncated, so 12.9 shows as 12.
		gameObject.GetComponent<Text>().text = "Your gold: " + ((int)(geld));
	}
}
