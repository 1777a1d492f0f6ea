/*
 * On first run sets the mode and lvl prefs to 1, shows the current mode's label, and enables the
 * multiply-mode buttons whose unlock counts are positive.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeView : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("mode") == 0)
		{
			PlayerPrefs.SetInt("mode",1);
		}
		ModeUpdate(PlayerPrefs.GetInt("mode"));
		if(PlayerPrefs.GetInt("multi") > 0)
		{
			GameObject.FindGameObjectWithTag("multi").GetComponent<Button>().interactable = true;
		}
		if(PlayerPrefs.GetInt("multix") > 0)
		{
			GameObject.FindGameObjectWithTag("multix").GetComponent<Button>().interactable = true;
		}
		if(PlayerPrefs.GetInt("lvl") == 0)
		{
			PlayerPrefs.SetInt("lvl",1);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}


	public void ModeUpdate(int mode)
	{
		// The stored mode picks Generator's add or multiply rules and its score factor of x1, x4
		// or x16.
		PlayerPrefs.SetInt("mode", mode);
		switch(mode){
		case 1:
			gameObject.GetComponent<Text>().text = "Add x1";
			break;
			
		case 2:
			gameObject.GetComponent<Text>().text = "Multiply x4!";
			break;
		
		case 3:
			gameObject.GetComponent<Text>().text = "Multiply x16!";
			break;
		}
	}
}
