/*
 * Drives the main menu. Start restores or creates the soundtrack according to the sound pref,
 * shows saved currency and seeds seven falling coloured digits. FixedUpdate then adds one digit
 * every interval, while only the newest fifteen stay alive. The view methods swap in sub-screens
 * and clear canExit, so the back key no longer opens the quit dialog. Proceed walks the level-mode
 * view through its three steps and then hands the chosen boost to Level_PlayerPref.NewGame.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Generator_menu : MonoBehaviour {

	public GameObject liczba; //spawner dolnej warstwy liczb
	public GameObject soundtrack_prefab; //muza
	public List<GameObject> cur_dig; //spawner dolnej warstwy liczb
	/// <summary>
	/// Countdown to the next falling digit.
	/// </summary>
	private float time;
	public GameObject lvlmode_prefab; //prefab level-mode view
	public GameObject shop_prefab; //prefab shop
	public GameObject menu_prefab; // wrocenie glownego menu
	public GameObject exit_prefab; //dialog wyjścia z apki
	public GameObject rules_prefab ; //instrukcja
	public GameObject lead_prefab; // ranking
	public GameObject mode_lvl;
	public GameObject menuCanvas;
	public GameObject quit; 
	public GameObject rules;
	public float interval = 0.3f;
	private float destroy_interval = 3f;
	bool canExit = true;
	private int sound; //dźwięk tak/nie
	/// <summary>
	/// Current step of the level-mode view, 0 to 2.
	/// </summary>
	private int iProc;
	/// <summary>
	/// Boost set by ChangeMulti; it stays 0 when none is picked, which NewGame treats as 1.
	/// </summary>
	private int multiplSaved;







	//-----------------------------interface-------------------------
	public void toStore()
	{
		Application.OpenURL("market://details?id=com.TelteVik.ThePigment");	
	}
	public void toWhirl()
	{
		Application.OpenURL("market://details?id=com.teltevik.flappy");	
	}
	
	void Start () {
		//SOUNDTRACK
		if(GameObject.FindGameObjectWithTag("soundtrack") != null)
			GameObject.FindGameObjectWithTag("soundtrack").GetComponent<AudioSource>().volume = 1F;
		// 0 means the pref was never written, so sound starts on; after that it toggles between 1
		// and -1.
		if(PlayerPrefs.GetInt("sound")==0)
		{
			PlayerPrefs.SetInt("sound",1);
		}

		this.Sounder();

		//view zaoszczędzonej kasy
		this.GeldView();

		// Lets the screen sleep after 30 seconds again; the game scene sets it to never sleep.
		Screen.sleepTimeout = 30;
		for(int i =0; i< 7; i++)
		{
			DigitGenerator();
		}

		Debug.Log(PlayerPrefs.GetInt("x2"));
		Debug.Log(PlayerPrefs.GetInt("x3"));

	}

	void FixedUpdate(){
		time -= Time.fixedDeltaTime;
		destroy_interval -= Time.fixedDeltaTime;

		if(time <= 0)
		{
			DigitGenerator();
			time = interval;	
		}

		// Escape is the Android back key. canExit is false while a sub-view is open.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape) && canExit == true)
			{
				Exit();
			}
		}

	}
	public void NewLvl()
	{
		mode_lvl.SetActive(true);
		menuCanvas.SetActive(false);
		Object.Destroy(GameObject.FindGameObjectWithTag("menu_canvas"));
		canExit = false;
		BacktoMenu();
	}

	public void BacktoMenu()
	{
		GameObject backbut = GameObject.FindGameObjectWithTag("back");
		Button backButton = backbut.GetComponent<Button>();
		// Needs an active object tagged back, otherwise GetComponent throws; the button then
		// reloads the menu scene, discarding the sub-view.
		backButton.onClick.AddListener(delegate()
		 	{ 
				Application.LoadLevel("menu");
			} );
	}

	public void DigitGenerator() {
		GameObject dig = Instantiate(liczba) as GameObject;
		dig.GetComponent<Rigidbody2D>().gravityScale = Random.Range(0.1f,0.5f);
		Color rngColor = new Color(Random.Range(0.0f,1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), 1.0f);
		dig.GetComponent<SpriteRenderer>().color = rngColor;

		dig.transform.position = new Vector3(Random.Range(-6,6),Random.Range(5,12),0);
		cur_dig.Add(dig);
		// Each call past fifteen destroys the digit fifteen places before the new one, e.g. the
		// 16th destroys the 1st; destroyed entries stay in the list, so exactly the newest fifteen
		// live.
		if(cur_dig.Count > 15)
		{
			Destroy(cur_dig[cur_dig.Count - 16]);
		}
	}

	public void GeldView(){
		float geld = PlayerPrefs.GetFloat("geld");
		GameObject geld_view = GameObject.FindGameObjectWithTag("geld_world");
		// The saved float is truncated for display.
		geld_view.GetComponentInChildren<Text>().text = ""+(int)geld;
	}

	public void SetSlider()
{
		GameObject _slider = GameObject.FindGameObjectWithTag("slider");
		Slider slide = _slider.GetComponent<Slider>();
		slide.value = PlayerPrefs.GetInt("lvl");
}

	public void ShopView(){
		Object.Destroy(GameObject.FindGameObjectWithTag("menu_canvas"));
		Instantiate(shop_prefab);
		canExit = false;
		BacktoMenu();
	}

	public void RulesView(){
		rules.SetActive(true);
		PlayerPrefs.SetInt("gameno", 0);
		canExit = false;
	}

	public void toMenuFromRules()
	{
		rules.SetActive(false);
		canExit = true;
	}

	public void Exit()
	{
		quit.SetActive(true);
	}

	private void Sounder()
	{
		sound = PlayerPrefs.GetInt("sound");
		// Checking for an existing soundtrack avoids a second copy when the menu reloads; with
		// sound -1 any playing soundtrack is removed.
		if(GameObject.FindGameObjectWithTag("soundtrack") == null && sound == 1)
			{
				Instantiate(soundtrack_prefab);
			}
		else if(GameObject.FindGameObjectWithTag("soundtrack") != null && sound == -1)
		{
			Destroy(GameObject.FindGameObjectWithTag("soundtrack"));
		}
	}

	public void Silencer()
	{
		sound = PlayerPrefs.GetInt("sound");
		// Flipping the sign toggles between 1 and -1, and Sounder applies the change at once.
		PlayerPrefs.SetInt("sound",sound * -1);
		this.Sounder();
	}

	public void LeaderboardView()
	{
		Object.Destroy(GameObject.FindGameObjectWithTag("menu_canvas"));

		Instantiate(lead_prefab);
		canExit = false;
		BacktoMenu();

	}



	//level-mode view
	public void Proceed()
	{
		// The third call starts the game. Earlier calls hide child iProc and show the next one,
		// and entering step 2 enables the x2 and x3 boost buttons only when some are owned.
		if(iProc == 2)
		{
			iProc =0;
			GameObject.Find("lvlview").GetComponent<Level_PlayerPref>().NewGame(multiplSaved);
		}
		else
		{
			mode_lvl.transform.GetChild(iProc).gameObject.SetActive(false);
			mode_lvl.transform.GetChild(iProc+1).gameObject.SetActive(true);
			if(iProc == 1)
			{
				if(PlayerPrefs.GetInt("x2") > 0)
				{
					GameObject.FindGameObjectWithTag("x2").GetComponent<Button>().interactable = true;
				}
				if(PlayerPrefs.GetInt("x3") > 0)
				{
					GameObject.FindGameObjectWithTag("x3").GetComponent<Button>().interactable = true;
				}

			}
			iProc++;
		}

	}

	public void ChangeMulti(int multi)
	{
		multiplSaved = multi;
		if(multi ==1)
		{
			GameObject.Find("multiInfo").GetComponent<Text>().text = "Chosen Boost: No boost";
		}else
		{
			GameObject.Find("multiInfo").GetComponent<Text>().text = "Chosen Boost: x"+multi;
		}
	}

	public void loadMenu()
	{
		Application.LoadLevel("menu");
	}
	public void loadViewFromMenu(GameObject viewToLoad)
	{
		menuCanvas.SetActive(false);
		viewToLoad.SetActive(true);
		canExit = false;
	}


}
