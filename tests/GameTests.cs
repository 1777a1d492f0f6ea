/*
 * Drives scene "Spielplatz" through the player's typed commands and checks what the game left
 * behind. StartGame reboots the player and walks from the menu through the level, mode and boost
 * screens; the tests then wait, type answers on the keypad and use boosts. Results are read from
 * the Generator's cur_numbers, on-screen texts, PlayerPrefs and the printed output. Where a test
 * needs items, PlayerPrefs keys named after the shop's items are set before StartGame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs of scene "Spielplatz", reached through the menu's NewGame and Proceed.</summary>
public class GameTests : PlayTest {

	/// <summary>
	/// gameno is set to 1, the value GotIt leaves behind in the tutorial test, which overrides it
	/// with 0.
	/// </summary>
	public GameTests () {
		PlayerPrefs.SetInt ("gameno", 1);
	}

	/// <summary>
	/// Looked up on each use, since each StartGame builds the scene anew.
	/// </summary>
	static Generator generator => GameObject.Find ("bg").GetComponent<Generator> ();
	static float Sum => generator.cur_numbers.Sum (n => n.GetComponent<Param> ().val);

	/// <summary>
	/// Three Proceed clicks pass the level, then the mode, then the boost screen; the defaults pick
	/// level 1, Add and no boost.
	/// </summary>
	static void StartGame (string level = "slide Slider 1", string mode = "click Add", string boost = "click NoBoost") {
		Program.Boot ();
		Run ("click NewGame", level, "click Proceed", mode, "click Proceed", boost, "click Proceed");
	}

	static void Answer (float value) {
		// A whole float prints as plain digits, so 12 becomes clicks on Key1 and Key2.
		foreach (var digit in value.ToString ())
			Run ("click Key" + digit);
		Run ("click OK");
	}

	/// <summary>
	/// Three rounds of 1.6 s of waiting and a wrong answer of 999, one round per heart.
	/// </summary>
	static void LoseAllHearts () {
		for (int i = 0; i < 3; i++) {
			Run ("wait 1.6");
			Answer (999);
		}
	}

	[Fact]
	public void RightSumScoresAndClearsTheNumbers () {
		StartGame ();
		Assert.Single (generator.cur_numbers);
		Assert.False (Usable ("OK"));
		// wait 1.1 runs 55 frames of 0.02 s.
		Run ("wait 1.1");
		Assert.Equal (2, generator.cur_numbers.Count);
		Assert.True (Usable ("OK"));
		// Del drops the last digit: "12" becomes "1".
		Run ("click Key1", "click Key2", "click Del");
		Assert.Equal ("1", TextOf ("Answer"));
		Run ("click Del");
		Answer (Sum);
		Assert.Equal ("1", TextOf ("score"));
		Assert.Empty (generator.cur_numbers);
	}

	[Fact]
	public void ProductScoresFourfoldInMultiplyMode () {
		PlayerPrefs.SetInt ("multi", 1);
		StartGame (mode: "click Multi");
		Run ("wait 1.1");
		Answer (generator.cur_numbers.Aggregate (1f, (product, n) => product * n.GetComponent<Param> ().val));
		Assert.Equal ("4", TextOf ("score"));
	}

	[Fact]
	public void WrongAnswerAndFullScreenCostAHeartAndRestartReloads () {
		StartGame ();
		Run ("wait 1.1");
		Answer (Sum + 1);
		Assert.Null (GameObject.Find ("heart3"));
		// max_numbers is 5 in the scene, so 17 s of waiting leaves the screen full.
		Run ("wait 17", "click Key1");
		Assert.Equal (5, generator.cur_numbers.Count);
		Assert.Equal ("1", TextOf ("Answer"));
		Run ("wait 5");
		Assert.Null (GameObject.Find ("heart2"));
		Assert.Equal ("", TextOf ("Answer"));
		Run ("click Restart");
		Assert.NotNull (GameObject.Find ("heart3"));
	}

	[Fact]
	public void GameOverSavesTheBestAndPaysGold () {
		PlayerPrefs.SetInt ("x2", 1);
		PlayerPrefs.SetInt ("+20", 1);
		StartGame (boost: "click X2");
		Run ("wait 1.1");
		Answer (Sum);
		LoseAllHearts ();
		Assert.Contains ("Score : 1 ", TextOf ("Result"));
		Assert.Equal (1, PlayerPrefs.GetFloat ("MaxScoreSum"));
		Assert.NotNull (GameObject.Find ("NewRecord"));
		Assert.Equal (0.2 * 0.77 * 2 * 1.2, PlayerPrefs.GetFloat ("geld"), 5);
		Assert.Equal ("0", TextOf ("geld"));
		Run ("click again");
		Assert.Equal (1, PlayerPrefs.GetFloat ("boost_multi"));
		LoseAllHearts ();
		Assert.Null (GameObject.Find ("NewRecord"));
		Run ("click menu");
		Assert.Contains ("showInterstitial", output.ToString ());
		Assert.NotNull (GameObject.Find ("MenuCanvas"));
	}

	[Fact]
	public void FreezeStopsTimeAndLifeBringsAHeartBack () {
		PlayerPrefs.SetInt ("freeze3", 2);
		PlayerPrefs.SetInt ("freeze5", 1);
		PlayerPrefs.SetInt ("life", 1);
		StartGame ();
		Assert.False (Usable ("Life(Clone)"));
		Run ("click Freeze3(Clone)", "click Key1");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (GameObject.Find ("Snowflake(Clone)"));
		Assert.NotEqual (Color.white, GameObject.Find ("bg").GetComponent<SpriteRenderer> ().color);
		Assert.Equal (1, PlayerPrefs.GetInt ("freeze3"));
		Assert.NotNull (GameObject.Find ("Freeze3(Clone)"));
		// With timeScale 0 the frames run no FixedUpdate, only Update; the count is expected to
		// stay at one until the freeze ends, between 2.9 and 3.1 s.
		Run ("wait 2.9");
		Assert.Single (generator.cur_numbers);
		Run ("wait 0.2");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("Snowflake(Clone)"));
		Assert.Equal (Color.white, GameObject.Find ("bg").GetComponent<SpriteRenderer> ().color);
		Assert.Equal ("", generator.GetComponent<ButCLick> ().answer_string);
		// Freeze5 is expected to hold time still through 4.9 s and release it by 5.1 s.
		Run ("click Freeze5(Clone)", "wait 4.9");
		Assert.Equal (0, Time.timeScale);
		Run ("wait 0.2");
		Assert.Equal (1, Time.timeScale);

		Run ("wait 1.1");
		Answer (999);
		Assert.True (Usable ("Life(Clone)"));
		Run ("click Life(Clone)");
		Assert.NotNull (GameObject.FindGameObjectWithTag ("heart3"));
		Assert.Equal (3, generator.lifes);
		Assert.Null (GameObject.Find ("Life(Clone)"));
	}

	[Fact]
	public void ShakerDoublesTheLevelAndMovesEveryNumber () {
		PlayerPrefs.SetInt ("shaker", 1);
		StartGame (level: "click Shake");
		Run ("wait 1.1");
		// With the shaker, every number is expected within 1 of y = 0.
		Assert.All (generator.cur_numbers, n => Assert.InRange (n.transform.position.y, -1, 1));
		Answer (Sum);
		Assert.Equal ("2", TextOf ("score"));
	}

	[Fact]
	public void TutorialHoldsTheFirstGameUntilGotIt () {
		PlayerPrefs.SetInt ("gameno", 0);
		StartGame ();
		Assert.Equal (0, Time.timeScale);
		Run ("click Next");
		Assert.Null (GameObject.Find ("Step1"));
		Run ("click GotIt");
		Assert.Equal (1, PlayerPrefs.GetInt ("gameno"));
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("Tutorial"));
		Run ("click Restart");
		Assert.Null (GameObject.Find ("Tutorial"));
	}

	[Fact]
	public void AdsAreCachedAtStartAndVideoAndStoreAskedAtGameOver () {
		StartGame ();
		Assert.Contains ("cacheRewardedVideo", output.ToString ());
		LoseAllHearts ();
		Run ("click Video", "click Store");
		Assert.Contains ("showRewardedVideo", output.ToString ());
		Assert.Contains ("OpenURL market://details?id=", output.ToString ());
	}
}
