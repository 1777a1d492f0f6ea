/*
 * Pauses time and shows this tutorial until gameno in PlayerPrefs is nonzero, which GotIt sets;
 * then time resumes and the panel hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButExplainer : MonoBehaviour {


	// Use this for initialization
	void Start () {
		Time.timeScale = 0;
		CheckIfFirstGame ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CheckIfFirstGame(){
		if(PlayerPrefs.GetInt("gameno")!=0) {
			Time.timeScale = 1;
			gameObject.SetActive(false);
		}
	}

	public void GotIt(){
		PlayerPrefs.SetInt ("gameno", 1);
		CheckIfFirstGame ();
	}

	/// <summary>
	/// toView must be at least 1.
	/// </summary>
	public void Continue(int toView){
		transform.GetChild (toView-1).gameObject.SetActive (false);
		transform.GetChild (toView).gameObject.SetActive (true);
	}


}
