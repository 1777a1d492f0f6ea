/*
 * At start, disables the buy button for a one-time item (multi, multix or shaker) once PlayerPrefs
 * records at least one owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyDisable : MonoBehaviour {


	// Use this for initialization
	void Start () {
		string name = GetComponentInChildren<Param> ().boost_name;
		int multi = PlayerPrefs.GetInt("multi");
		int multix = PlayerPrefs.GetInt("multix");
		int shaker = PlayerPrefs.GetInt("shaker");
		if (((name == "multi") && (multi >0)) || ((name == "multix") && (multix>0)) || ((name == "shaker") && (shaker>0)))
			GetComponentInChildren<Button>().interactable = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
