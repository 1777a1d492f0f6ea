/*
 * Drives the menu scene end to end: Program.Boot builds the scene from saved PlayerPrefs, and
 * Program.Do plays text commands such as "click Name", "slide Slider 2" or "key escape". Each test
 * then checks prefs, UI text, button state and objects found by name or tag. Calling Boot again
 * rebuilds the scene, which shows what a choice saved. PlayTest gives each test empty prefs and
 * captured console output.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts each test with no saved prefs and keeps what the game prints.</summary>
public abstract class PlayTest {
	/// <summary>
	/// Collects everything the game writes to the console; tests search it for "OpenURL" lines.
	/// </summary>
	protected readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit creates a new instance for every test, so this runs before each one and no test sees
	/// another's prefs.
	/// </summary>
	protected PlayTest () {
		PlayerPrefs.DeleteAll ();
		Console.SetOut (output);
	}

	/// <summary>
	/// Commands run in the given order, and each one sees the scene state the earlier ones left.
	/// </summary>
	protected static void Run (params string[] commands) {
		foreach (var command in commands)
			Program.Do (command);
	}

	protected static string TextOf (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	protected static bool Usable (string name) {
		return GameObject.Find (name).GetComponent<Button> ().interactable;
	}
}

/// <summary>Jobs of scene "menu", played through example/'s scenes and commands.</summary>
public class MenuTests : PlayTest {

	[Fact]
	public void MenuStartShowsGoldDigitsAndSoundtrack () {
		// 1234.9 shows as "1234", so the gold text drops the fraction rather than rounding it up.
		PlayerPrefs.SetFloat ("geld", 1234.9f);
		Program.Boot ();
		Assert.Equal ("1234", TextOf ("GoldText"));
		Assert.Equal (7, GameObject.Find ("bg_menu").GetComponent<Generator_menu> ().cur_dig.Count);
		Assert.Single (GameObject.FindGameObjectsWithTag ("soundtrack"));
	}

	[Fact]
	public void SoundRemovesAndBringsBackTheSoundtrack () {
		Program.Boot ();
		// Each click flips "sound" between -1 and 1 and removes or restores the tagged soundtrack
		// object.
		Run ("click Sound");
		Assert.Equal (-1, PlayerPrefs.GetInt ("sound"));
		Assert.Null (GameObject.FindGameObjectWithTag ("soundtrack"));
		Run ("click Sound");
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.NotNull (GameObject.FindGameObjectWithTag ("soundtrack"));
	}

	[Fact]
	public void LevelSliderAndShakeToggleSaveTheirChoice () {
		Program.Boot ();
		Run ("click NewGame");
		// Shake is absent until "shaker" is set, so the scene is booted again after saving it.
		Assert.Null (GameObject.Find ("Shake"));
		PlayerPrefs.SetInt ("shaker", 1);
		Program.Boot ();
		Run ("click NewGame", "slide Slider 2", "click Shake");
		Assert.Equal ("Medium x2!", TextOf ("lvlview"));
		Assert.Equal (2, PlayerPrefs.GetInt ("lvl"));
		// The first Shake click stores 2 and the second stores 1.
		Assert.Equal (2, PlayerPrefs.GetInt ("shakeon"));
		Run ("click Shake");
		Assert.Equal (1, PlayerPrefs.GetInt ("shakeon"));
		Run ("click Back");
		Assert.NotNull (GameObject.Find ("MenuCanvas"));
	}

	[Fact]
	public void ThirdProceedSpendsTheChosenBoostAndStartsTheGame () {
		// Saved counts of one "multi" and two "x2" make only those buttons usable. Spending one
		// "x2" leaves 1, and "boost_multi" becomes 2.
		PlayerPrefs.SetInt ("multi", 1);
		PlayerPrefs.SetInt ("x2", 2);
		Program.Boot ();
		Run ("click NewGame", "click Proceed");
		Assert.True (Usable ("Multi"));
		Assert.False (Usable ("MultiX"));
		Run ("click Multi");
		Assert.Equal ("Multiply x4!", TextOf ("ModeText"));
		Run ("click Proceed");
		Assert.True (Usable ("X2"));
		Assert.False (Usable ("X3"));
		Run ("click X2", "click Proceed");
		Assert.Equal (2, PlayerPrefs.GetInt ("mode"));
		Assert.Equal (1, PlayerPrefs.GetInt ("x2"));
		Assert.Equal (2, PlayerPrefs.GetFloat ("boost_multi"));
		Assert.NotNull (GameObject.Find ("controls"));
	}

	[Fact]
	public void ShopSellsForGoldAndSaysWhenThereIsTooLittle () {
		PlayerPrefs.SetFloat ("geld", 500);
		Program.Boot ();
		// 500 gold minus 200 for freeze3 leaves 300, which is then too little for a second multi.
		Run ("click Shop", "click Buy_freeze3");
		Assert.Equal ("Your gold: 300", TextOf ("GoldText"));
		Assert.Equal (1, PlayerPrefs.GetInt ("freeze3"));
		Run ("click Buy_multi", "click Buy_multi");
		Assert.Single (GameObject.FindGameObjectsWithTag ("nomoney"));
		Run ("click NoMoneyOk");
		Assert.Null (GameObject.FindGameObjectWithTag ("nomoney"));
	}

	[Fact]
	public void PlusTwentyPriceRisesAndOneTimeBoostsSellOnce () {
		PlayerPrefs.SetFloat ("geld", 5000);
		Program.Boot ();
		Run ("click Shop");
		// The price is the text of the second child of "+20"; it goes from 2000 to 3000 after one
		// purchase.
		var price = GameObject.Find ("+20").transform.GetChild (1).GetComponent<Text> ();
		Assert.Equal ("2000", price.text);
		Run ("click Buy_+20");
		Assert.Equal ("3000", price.text);
		Run ("click Buy_multi");
		Assert.False (Usable ("Buy_multi"));
		Run ("click Back", "click Shop");
		Assert.False (Usable ("Buy_multi"));
	}

	[Fact]
	public void BestScoresShowTheSavedBests () {
		PlayerPrefs.SetFloat ("MaxScoreSum", 12);
		PlayerPrefs.SetFloat ("MaxScoreMulti", 34);
		PlayerPrefs.SetFloat ("MaxScoreMultiX", 56);
		Program.Boot ();
		Run ("click Leaderboard");
		Assert.Equal ("12", TextOf ("SumBest"));
		Assert.Equal ("34", TextOf ("MultiBest"));
		Assert.Equal ("56", TextOf ("MultiXBest"));
	}

	[Fact]
	public void RatePaysOnceAndHidesItself () {
		Program.Boot ();
		Run ("click Rate");
		Assert.Contains ("OpenURL market://details?id=", output.ToString ());
		// The reward of 350 is added to gold that started at 0. The "rated" flag keeps the button
		// hidden after a reboot.
		Assert.Equal ("350", TextOf ("GoldText"));
		Assert.Null (GameObject.Find ("Rate"));
		Program.Boot ();
		Assert.Null (GameObject.Find ("Rate"));
		Assert.Equal (1, PlayerPrefs.GetInt ("rated"));
		Assert.Equal (350, PlayerPrefs.GetFloat ("geld"));
	}

	[Fact]
	public void ExitAsksFirstAndBackKeyOnlyWhileNoViewIsOpen () {
		Program.Boot ();
		// Escape asks to quit only from the bare menu. With Rules open it does nothing until
		// RulesBack closes that view.
		Run ("key escape");
		Assert.NotNull (GameObject.Find ("Quit"));
		Run ("click No");
		Assert.Null (GameObject.Find ("Quit"));
		Run ("click Exit", "click Yes");
		Assert.True (Engine.quit);
		Program.Boot ();
		Run ("click Rules", "key escape");
		Assert.Null (GameObject.Find ("Quit"));
		Run ("click RulesBack", "key escape");
		Assert.NotNull (GameObject.Find ("Quit"));
	}

	[Fact]
	public void RulesShowAndBringTheTutorialBack () {
		// Opening Rules sets "gameno" back to 0.
		PlayerPrefs.SetInt ("gameno", 1);
		Program.Boot ();
		Run ("click Rules");
		Assert.NotNull (GameObject.Find ("RulesText"));
		Assert.Equal (0, PlayerPrefs.GetInt ("gameno"));
		Run ("click RulesBack");
		Assert.Null (GameObject.Find ("RulesText"));
	}

	[Fact]
	public void MoreGamesOpensStorePagesAndGoesBack () {
		Program.Boot ();
		Run ("click MoreGames");
		Assert.Null (GameObject.Find ("MenuCanvas"));
		Run ("click Store", "click Whirl");
		// Split gives one more piece than there are matches, so two store clicks give 3 pieces and
		// a count of 2.
		Assert.Equal (2, output.ToString ().Split ("OpenURL market://details?id=").Length - 1);
		Run ("click MenuBack");
		Assert.NotNull (GameObject.Find ("MenuCanvas"));
	}
}
