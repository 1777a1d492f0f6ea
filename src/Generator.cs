/*
 * Runs one round of the number game. Start reads the mode, level, boost, shake and bonus prefs,
 * picks spawn intervals, seeds the accumulator and spawns the first number. FixedUpdate counts
 * time down and calls AddNumber, which drops a numbered prefab, or costs a life once max_numbers
 * are already on screen. CheckSum folds cur_numbers into sum by adding or multiplying, compares
 * the result with the player's answer, then scores or costs a life. LifeCheck ends the round at
 * zero lives by saving the high score and paying out currency; cur_numbers, sum, time and lifes
 * are shared by all these paths.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using ChartboostSDK;

public class Generator : MonoBehaviour {
	/// <summary>
	/// Seconds between spawns; FixedUpdate lowers it toward interval_min, and Start overwrites both
	/// for levels 1 to 3.
	/// </summary>
	public float interval = 3F;
	public float interval_min = 1F;
	public GameObject[] av_numbers;
	public List<GameObject> cur_numbers;
	public List<GameObject> savedColors;
	public GameObject colorsAd;
	/// <summary>
	/// Countdown to the next AddNumber call; it is set to 1, interval, 0.5 or 1000 depending on
	/// what just happened.
	/// </summary>
	private float time;
	/// <summary>
	/// Accumulator for CheckSum, which must start each answer at 0 when adding and 1 when
	/// multiplying, so every path that clears cur_numbers resets it.
	/// </summary>
	private float sum;
	public GameObject ok_but;
	public GameObject score_text;
	public float score;
	public GameObject scoreboard_prefab;
	public float lifes;
	public float time_multi;
	public float max_numbers;
	public int lvl_ofPrefs;
	public GameObject heart2_prefab;
	public GameObject heart3_prefab;
	public float boost_multi;
	public int mode;
	private int num_index;
	private float ok_score;
	private int sound;
	/// <summary>
	/// Number of owned +20 bonuses; each adds 20% to the end-of-round payout.
	/// </summary>
	private float of20;
	bool shakeOn = false;

	void Start () {
		Chartboost.Create();
		Chartboost.didCompleteRewardedVideo += Chartboost_didCompleteRewardedVideo;
		
		if(!Chartboost.hasInterstitial(CBLocation.MainMenu))
		{
			Chartboost.cacheInterstitial(CBLocation.MainMenu);
		}
		if(!Chartboost.hasRewardedVideo(CBLocation.GameOver))
		{
			Chartboost.cacheRewardedVideo(CBLocation.GameOver);
		}

		// ShakeOnOff stores 2 for on and 1 for off.
		if(PlayerPrefs.GetInt("shakeon") ==2)
			shakeOn = true;
		else
			shakeOn = false;
		
		//wspomaganie matmy

		of20 = PlayerPrefs.GetInt("+20");

	 	//only soundtrack
		if(GameObject.FindGameObjectWithTag("soundtrack") != null)
			GameObject.FindGameObjectWithTag("soundtrack").GetComponent<AudioSource>().volume = 0.25F;
		sound = PlayerPrefs.GetInt("sound");

		//mode
		mode = PlayerPrefs.GetInt("mode");

		//multiplier to end-game reward
		boost_multi = PlayerPrefs.GetFloat("boost_multi");
		

		//chosen level
		if(shakeOn)
		{
			// With shaking on the level is doubled, e.g. 2 becomes 4; this larger value also
			// multiplies Scorer, and values above 3 match no interval case.
			lvl_ofPrefs = PlayerPrefs.GetInt("lvl") * PlayerPrefs.GetInt("shakeon");
		}
		else
		{
			lvl_ofPrefs = PlayerPrefs.GetInt("lvl");
		}

		switch(lvl_ofPrefs)
		{
			case 1:
				interval = 5F;
				interval_min = 3.5F;
				break;
			case 2:
				interval = 3.5F;
				interval_min = 2.5F;
				break;
			case 3:
				interval = 2.5F;
				interval_min = 1.5F;
				break;
		}

		//mode
		switch(mode){
			case 1:
				sum = 0F;
				break;
			case 2:
				sum = 1F;
				break;
			case 3:
				sum = 1F;
				break;

		}

		//lifes	
		lifes = 3;

		//time_multi
		time_multi = 1F;

		//dontsleep
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		ok_but = GameObject.FindGameObjectWithTag("ok_but");


		//scoreboard
		score_text = GameObject.FindGameObjectWithTag("score");
		AddNumber();
	}
	void Chartboost_didCompleteRewardedVideo(CBLocation arg1, int arg2)
	{

	}

	void FixedUpdate()
	{
		// Both rates are per second: after 100 s time_multi reaches 1.2 and interval has dropped
		// 0.5 s, so level 1 takes 300 s to go from 5 to 3.5.
		time_multi += Time.fixedDeltaTime * 0.002F;
		if(interval > interval_min)
		{
			interval -= Time.fixedDeltaTime * 0.005F;
		}

		// The OK button becomes usable from the second number on; each answer or lost life
		// disables it again.
		if(cur_numbers.Count ==2)
		{
			ok_but.GetComponent<Button>().interactable = true;
		}

		time -= Time.fixedDeltaTime;
		if(time <=0)
		{
			AddNumber();
		}
	}

	public void Shaker(GameObject[] toShake)
	{
		Debug.Log("szejkuje");
		for(int i = 0; i < toShake.Length; i++)
		{
			// Scatters each object to a random point with x in -3..3 and y in -1..1.
			toShake[i].transform.position = new Vector3(Random.Range(-3f,3f),Random.Range(-1f,1f),0);
		}
	}
	public void CheckSum(float answer)
	{
		// Folds the values into sum, which the previous answer or lost life left at 0 or 1; a mode
		// outside 1 to 3 leaves sum untouched.
		if(mode == 1)
		{
			cur_numbers.ForEach(Sum);
		}
		else if (mode ==2 || mode == 3)
		{
			cur_numbers.ForEach(Multiply);
		}

		// Exact float comparison holds because each val is an array index, so sums and products
		// stay whole numbers.
		if(answer == sum){
			Debug.Log("BRAWO!!!");
			if(sound ==1)
			{
				GameObject.FindGameObjectWithTag("right").GetComponent<AudioSource>().Play();
			}
			Scorer(cur_numbers.Count);
			score_text.GetComponent<Text>().text = "" +score;
			Debug.Log("answer" +answer);
			Debug.Log("sum" +sum);
			cur_numbers.ForEach(Destroy);
			cur_numbers.Clear();
			if(mode == 1)
			{
				sum = 0;	
			}
			else if(mode == 2 || mode == 3)
			{
				sum = 1;
			}
			ok_but.GetComponent<Button>().interactable = false;
			// Half a second until the next number appears.
			time = 0.5F;
		} else
		{
			//-1 życie
			LifeLose();

		}
		// Runs after both outcomes, so a wrong answer that takes the last life ends the round at
		// once.
		LifeCheck();
	}
	
	public void LifeLose()
	{
		Debug.Log("LIFE LOST" + lifes);
		// Hearts are tagged heart1 to heart3, and lifes is read before the decrement, so with 3
		// lives heart3 is removed.
		Destroy(GameObject.FindGameObjectWithTag("heart"+lifes));
		if(sound ==1)
		{
			GameObject.FindGameObjectWithTag("wrong").GetComponent<AudioSource>().Play();
		}
		cur_numbers.ForEach(Destroy);
		cur_numbers.Clear();

		ok_but.GetComponent<Button>().interactable = false;
		time = 0.5F;
		lifes --;

		// The life button, if present, becomes usable once any life is missing.
		if(lifes < 3 && GameObject.FindGameObjectWithTag("life") != null)
		{
			GameObject.FindGameObjectWithTag("life").GetComponent<Button>().interactable = true;
		}

		if(mode == 1)
		{
			sum = 0;
		}
		else if(mode == 2 || mode == 3)
		{
			sum = 1;
		}
	}

	public void LifeCheck()
	{
		if(lifes == 0)
		{
			GameObject scoreboard = Instantiate(scoreboard_prefab) as GameObject;
			if(mode == 1)
			{
				if(score > PlayerPrefs.GetFloat("MaxScoreSum"))
				{
					PlayerPrefs.SetFloat("MaxScoreSum",score);
					// Switches on the scoreboard's eighth child when the stored best for this mode
					// is beaten.
					scoreboard.transform.GetChild(7).gameObject.SetActive(true);
				}
			}
			else if(mode ==2)
			{
				if(score > PlayerPrefs.GetFloat("MaxScoreMulti"))
				{
					PlayerPrefs.SetFloat("MaxScoreMulti",score);
					scoreboard.transform.GetChild(7).gameObject.SetActive(true);
				}
			}
			else if(mode ==3)
			{
				if(score > PlayerPrefs.GetFloat("MaxScoreMultiX"))
				{
					PlayerPrefs.SetFloat("MaxScoreMultiX",score);
					scoreboard.transform.GetChild(7).gameObject.SetActive(true);
				}
			}

			

			Destroy(GameObject.FindGameObjectWithTag("controls"));
			scoreboard.GetComponentInChildren<Text>().text = "GAME OVER!\nScore : " +  score + " \n\nThe National Math Institute paid for your research:";
			// Delays the next spawn by 1000 seconds, so no numbers drop once the round is over.
			time = 1000F;
			GameObject geld = GameObject.FindGameObjectWithTag("geld");
			// Example: score 100, boost 2 and one +20 bonus give 100/5 = 20, times 0.77 = 15.4,
			// times 2 = 30.8, times 1.2 = 36.96, shown as 36 and added unrounded to geld.
			double gain = (score/5) * 0.77 * boost_multi * (1 + of20*0.2F);
			geld.GetComponent<Text>().text = "" + (int)gain;
			//add gains

			double old_geld = PlayerPrefs.GetFloat("geld");
			double new_geld = old_geld + gain;
			PlayerPrefs.SetFloat("geld",(float)(new_geld));
			Debug.Log("geld po dodaniu " +  PlayerPrefs.GetFloat("geld"));

			GameObject again = GameObject.FindGameObjectWithTag("again");
			Button again_but = again.GetComponent<Button>();
			// Play again resets the boost to 1 before reloading this scene.
			again_but.onClick.AddListener((delegate
			{
				PlayerPrefs.SetFloat("boost_multi",1);
				Application.LoadLevel(Application.loadedLevel);
			}));
			GameObject menu = GameObject.FindGameObjectWithTag("menu");
			Button menu_but = menu.GetComponent<Button>();
			menu_but.onClick.AddListener((delegate
			{
            	ViewAd();
            }));
		}
	}

	


	void AddNumber() {
		// When the screen already holds max_numbers, the timer's expiry costs a life instead of
		// spawning.
		if(cur_numbers.Count < max_numbers)
		{
			if(mode == 1)
			{
				// Random.Range with ints excludes the upper bound, so mode 2 picks indices 2 to 5
				// and mode 3 picks 2 to the last index; neither draws 0 or 1.
				num_index = Random.Range(0,av_numbers.Length);
			} else if(mode == 2)
			{
				num_index = Random.Range(2,6);
			}else if(mode == 3)
			{
				num_index = Random.Range(2,av_numbers.Length);
			}
			GameObject number = Instantiate(av_numbers[num_index]) as GameObject;
			number.transform.position = new Vector3(Random.Range(-3f,3f),3f,0);
			number.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-300,300),Random.Range(0,200)));
			// A number's value is its index in av_numbers.
			number.GetComponent<Param>().val = num_index;
			number.tag = "number";
			cur_numbers.Add(number);
			// The first number is followed after only 1 s, so a pair is quickly ready to answer.
			if(cur_numbers.Count == 1)
			{
				time = 1;
			}else
			{
				time = interval;	
			}
			if(shakeOn)
				Shaker(GameObject.FindGameObjectsWithTag("number"));

		}
		else
		{
			LifeLose();	
			// Clears the typed answer held by ButCLick before checking for game over.
			gameObject.GetComponent<ButCLick>().answer_string = string.Empty;
			LifeCheck();

		}
		
	}

	private void Sum (GameObject number){ 
		sum += number.GetComponent<Param>().val;
	}

	private void Multiply (GameObject number){
		sum = sum * (number.GetComponent<Param>().val);
	}

	private void Scorer(float x){
		switch (mode)
		{
			case 1:
				// (x*x - x)/2 counts the pairs among x numbers: 3 numbers at time_multi 1 on level
				// 2 give 3 * 2 = 6 in mode 1, 24 in mode 2 and 96 in mode 3; two numbers give just
				// the multipliers.
				ok_score  = Mathf.Floor((0.5f * x * x - 0.5f * x) * time_multi * lvl_ofPrefs);	
				break;
			case 2:
				ok_score  = Mathf.Floor((0.5f * x * x - 0.5f * x) * time_multi * lvl_ofPrefs * 4 );	
				break;
			case 3:
				ok_score  = Mathf.Floor((0.5f * x * x - 0.5f * x) * time_multi * lvl_ofPrefs *16);	
				break;
		}
		Debug.Log("okscore" +ok_score);
		score = score + ok_score;
		Debug.Log("score" +score);
	}

	public void HeartRestore()
	{
		Debug.Log("KUKU");
		// With 1 life heart2 is restored and with 2 lives heart3, placed under the controls
		// object; at 3 lives nothing happens.
		if(lifes < 3)
		{
			if(lifes == 1)
			{
				GameObject heart_ = Instantiate(heart2_prefab) as GameObject;
				heart_.transform.SetParent(GameObject.FindGameObjectWithTag("controls").GetComponent<RectTransform>() ,false);
			}
			if(lifes == 2)
			{
				GameObject heart_ = Instantiate(heart3_prefab) as GameObject;
				heart_.transform.SetParent(GameObject.FindGameObjectWithTag("controls").GetComponent<RectTransform>() ,false);
			}
			lifes++;
		}
	}

	public void ViewAd()
	{
		Chartboost.showInterstitial(CBLocation.MainMenu);
		Chartboost.showInterstitial(CBLocation.MainMenu);
		Application.LoadLevel("menu");
	}

	public void ShowRewVid()
	{
		Chartboost.showRewardedVideo(CBLocation.GameOver);

	}

	void DidShowRewVid()
	{
		
	}

	public void closeAd()
	{
	}

	public void toStore()
	{
		Application.OpenURL("market://details?id=com.TelteVik.ThePigment");	
	}

	void HandleAdClosedAgain (object sender, System.EventArgs args)
	{
		Application.LoadLevel("menu");
	}

	void HandleAdClosedMenu (object sender, System.EventArgs args)
	{
		Application.LoadLevel("menu");
	}
}
