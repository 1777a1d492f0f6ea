using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Jobs of scene "menu", played through example/'s scenes and commands.</summary>
public class MenuTests {

	public MenuTests () {
		PlayerPrefs.DeleteAll ();
	}

	internal static void Run (params string[] commands) {
		foreach (var command in commands)
			Program.Do (command);
	}

	internal static string TextOf (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	[Fact]
	public void MenuStartShowsGoldDigitsAndSoundtrack () {
		PlayerPrefs.SetFloat ("geld", 1234.9f);
		Program.Boot ();
		Assert.Equal ("1234", TextOf ("GoldText"));
		Assert.Equal (7, GameObject.Find ("bg_menu").GetComponent<Generator_menu> ().cur_dig.Count);
		Assert.Single (GameObject.FindGameObjectsWithTag ("soundtrack"));
	}
}
