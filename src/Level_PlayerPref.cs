/*
 * Saves the slider's difficulty to the lvl pref with a matching label, and starts a game by
 * storing the boost multiplier, spending one owned x2 or x3 boost and loading the play scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;


public class Level_PlayerPref : MonoBehaviour {

	public void Level_update()
	{
		GameObject _slider = GameObject.FindGameObjectWithTag("slider");
		Slider slide = _slider.GetComponent<Slider>();

		// Slider values outside 1 to 3 change neither the label nor the pref.
		int lvl = (int)slide.value;
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			GameObject.FindGameObjectWithTag("bg_menu").GetComponent<AudioSource>().Play();
		}
		
		switch (lvl){
		case 1:
			gameObject.GetComponent<Text>().text = "Easy x1!";
			PlayerPrefs.SetInt("lvl", lvl);
			break;

		case 2:
			gameObject.GetComponent<Text>().text = "Medium x2!";
			PlayerPrefs.SetInt("lvl", lvl);
			break;

		case 3:
			gameObject.GetComponent<Text>().text = "Hard x3!";
			PlayerPrefs.SetInt("lvl", lvl);
			break;
		}
	}

	public void NewGame(float multiplier)
	{

		// 0 arrives when no boost was chosen, and is stored as 1.
		if(multiplier ==0)
		{
			multiplier = 1;
		}
		PlayerPrefs.SetFloat("boost_multi",multiplier);
		int x2_count = PlayerPrefs.GetInt("x2");
		int x3_count = PlayerPrefs.GetInt("x3");
		if(multiplier == 2)
		{

			PlayerPrefs.SetInt("x2",x2_count-1);
		}else if (multiplier == 3)
		{
			PlayerPrefs.SetInt("x3",x3_count-1);
		}

		Application.LoadLevel("Spielplatz");
	}
}
