// The Unity player's own part: registers the scenes, loads scene 0, runs the frames and takes the
// player's input as typed commands, showing the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		Boot ();
		// Stops at the end of input or once Application.Quit has set Engine.quit; every line runs
		// one command and then one frame.
		for (string line; !Engine.quit && (line = Console.ReadLine ()) != null;)
			Do (line);
	}

	public static void Boot () {
		Engine.Reset ();
		Engine.AddScene ("menu", Scenes.Menu);
		Engine.AddScene ("Spielplatz", Scenes.Game);
		// LoadLevel only records the index; the Frame(0) call below swaps scene 0, "menu", in and
		// runs Start, and with zero time no FixedUpdate runs.
		Application.LoadLevel (0);
		Engine.Frame (0);
	}

	/// <summary>Runs one command, then one frame.</summary>
	public static void Do (string line) {
		var words = line.Split (' ');
		if (words[0] == "click" || words[0] == "slide") {
			// Find sees only objects active in the hierarchy, so buttons on hidden panels or
			// inside prefabs are reported as missing.
			var target = GameObject.Find (words[1]);
			if (target == null)
				Console.WriteLine ("no active object " + words[1]);
			else if (words[0] == "slide")
				target.GetComponent<Slider> ().value = float.Parse (words[2], CultureInfo.InvariantCulture);
			else
				Click (target);
		} else if (line == "key escape")
			Input.Hold (KeyCode.Escape);
		else if (words[0] == "wait")
			for (int i = 1; i < Math.Round (double.Parse (words[1], CultureInfo.InvariantCulture) / Time.fixedDeltaTime); i++)
				Engine.Frame (Time.fixedDeltaTime);
		else if (line == "show")
			foreach (var root in Engine.Roots.ToList ())
				Show (root, "");
		else
			Console.WriteLine ("commands: click NAME, slide NAME VALUE, key escape, wait SECONDS, show");
		// Together with the wait loop, which starts at 1, "wait S" runs round(S / 0.02) frames:
		// wait 1.1 gives 54 loop frames plus this one, 55.
		Engine.Frame (Time.fixedDeltaTime);
	}

	/// <summary>A click reaches an interactable button, or flips a toggle.</summary>
	static void Click (GameObject target) {
		var button = target.GetComponent<Button> ();
		var toggle = target.GetComponent<Toggle> ();
		// A disabled button does not invoke; if the object has no toggle either, it is reported as
		// not clickable.
		if (button != null && button.interactable)
			button.onClick.Invoke ();
		else if (toggle != null)
			toggle.isOn = !toggle.isOn;
		else
			Console.WriteLine (target.name + " is not clickable");
	}

	static void Show (GameObject g, string indent) {
		// An inactive object hides its whole subtree, because its children are never visited.
		if (!g.activeSelf)
			return;
		// "Untagged" is the default tag, so only tags that were set are printed.
		var line = indent + g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]");
		var text = g.GetComponent<Text> ();
		var button = g.GetComponent<Button> ();
		var slider = g.GetComponent<Slider> ();
		var toggle = g.GetComponent<Toggle> ();
		var sprite = g.GetComponent<SpriteRenderer> ();
		if (text != null)
			line += " \"" + text.text + "\"";
		if (button != null && !button.interactable)
			line += " (disabled)";
		if (slider != null)
			line += " value " + slider.value;
		if (toggle != null)
			line += toggle.isOn ? " (on)" : " (off)";
		if (sprite != null)
			line += " " + sprite.color;
		Console.WriteLine (line);
		for (int i = 0; i < g.transform.childCount; i++)
			Show (g.transform.GetChild (i).gameObject, indent + "  ");
	}
}
