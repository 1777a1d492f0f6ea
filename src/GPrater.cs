/*
 * Opens the store page. On the first press it also stores rated 1, adds 350 gold, refreshes the
 * menu gold display and hides this button for good.
 */
using UnityEngine;

public class GPrater : MonoBehaviour {


	// Use this for initialization
	void Start () {
		CheckIfRated ();
	}

	public void Rater(){
		Application.OpenURL ("market://details?id=com.TalnoNia.Numbers");
		if (PlayerPrefs.GetInt ("rated") == 0) {
			PlayerPrefs.SetInt ("rated", 1);
			float geld = PlayerPrefs.GetFloat ("geld");
			PlayerPrefs.SetFloat("geld", (geld + 350));
			GameObject.FindGameObjectWithTag("bg_menu").GetComponent<Generator_menu>().GeldView();
			CheckIfRated();
		};
	}

	void CheckIfRated(){
		if(PlayerPrefs.GetInt("rated")!=0) {
			gameObject.SetActive(false);
		}
	}
}
