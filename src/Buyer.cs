/*
 * Handles a shop purchase. The item's Param gives its PlayerPrefs key and price. If the gold
 * stored under geld covers the price, the count rises by one, gold drops by the price and the gold
 * view refreshes. Otherwise a no-money popup opens, which its button destroys.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buyer : MonoBehaviour {

	public GameObject noHajs_prefab;
	int sound;
	// Use this for initialization
	void Start () {
		sound = PlayerPrefs.GetInt ("sound");	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Buy (GameObject boostInfo) {
		string name = boostInfo.GetComponent<Param> ().boost_name;
		float price = boostInfo.GetComponent<Param> ().boost_price;
		int count = PlayerPrefs.GetInt (name);
		float geld = PlayerPrefs.GetFloat("geld");
		if (geld >= price) {
			if (sound==1)
			{
				GameObject.FindGameObjectWithTag("shop_canvas").GetComponent<AudioSource>().Play();
			}
			PlayerPrefs.SetInt (name, (count+1));
			PlayerPrefs.SetFloat ("geld", (geld - price));

			if (name == "+20") {
				// The +20 price rises with each purchase: after the first buy the count is 1, so
				// the price becomes (1+2)*1000 = 3000, which child 1 of the parent then displays.
				boostInfo.GetComponent<Param>().boost_price = (PlayerPrefs.GetInt(name)+2)*1000;
				boostInfo.transform.parent.transform.GetChild(1).GetComponent<Text>().text = ""+boostInfo.GetComponent<Param>().boost_price;
			}
			Debug.Log (PlayerPrefs.GetInt ("+20"));
			GetComponentInChildren<GeldView> ().Refresh ();
		} else {
			Debug.Log ("Not enough cash");
			Debug.Log (PlayerPrefs.GetInt ("+20"));
			// The tag check stops a second popup from stacking on an open one.
			if (GameObject.FindGameObjectWithTag ("nomoney") == null) {
				GameObject noHajs = Instantiate (noHajs_prefab) as GameObject;
				noHajs.gameObject.transform.GetChild (0).GetComponentInChildren<Button> ().onClick.AddListener (() => {Destroy(noHajs);});
			}
		}
		// Runs after either branch, so a one-time item's button is disabled once owned.
		if ((name == "multi") && (PlayerPrefs.GetInt ("multi") > 0)) {
			boostInfo.transform.parent.GetComponentInChildren<Button>().interactable = false;}
		else if ((name == "multix") && (PlayerPrefs.GetInt ("multix") > 0)) {
			boostInfo.transform.parent.GetComponentInChildren<Button>().interactable = false;}
		else if ((name == "shaker") && (PlayerPrefs.GetInt ("shaker") > 0)) {
			boostInfo.transform.parent.GetComponentInChildren<Button>().interactable = false;}
	}
}
