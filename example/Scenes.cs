// The Unity player's part: the scenes "menu" and "Spielplatz" and their prefabs, built as code
// the way the editor laid them out (names, tags, child order, Inspector values, button wiring).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes {

	/// <summary>
	/// Each new GameObject registers itself as a scene root; SetParent then moves it from the roots
	/// into the parent's children. A null tag leaves the default "Untagged".
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, string tag = null) {
		var g = new GameObject (name);
		if (tag != null)
			g.tag = tag;
		if (parent != null)
			g.transform.SetParent (parent.transform, false);
		return g;
	}

	/// <summary>An asset, not a scene object: only its clones are in the scene.</summary>
	static GameObject Prefab (string name, string tag = null) {
		var g = Obj (name, null, tag);
		// Off the roots, the object and its children are inactive in the hierarchy, so Find skips
		// them and the frames run none of their behaviours; Instantiate adds each clone to the
		// roots.
		Engine.Roots.Remove (g);
		return g;
	}

	/// <summary>
	/// Only activeSelf changes: the object stays under its parent, but Find, Show and the frames
	/// skip it and its children until SetActive(true).
	/// </summary>
	static GameObject Off (GameObject g) {
		g.SetActive (false);
		return g;
	}

	static Text Label (string name, GameObject parent, string text, string tag = null) {
		var label = Obj (name, parent, tag).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// With no target, no persistent call is added. On a click the method is looked up by name on
	/// the target and gets the argument only if it takes parameters; a name the target lacks does
	/// nothing.
	/// </summary>
	static Button Btn (string name, GameObject parent, Object target = null, string method = null, object argument = null, string tag = null) {
		var button = Obj (name, parent, tag).AddComponent<Button> ();
		if (target != null)
			button.onClick.AddPersistentListener (target, method, argument);
		return button;
	}

	/// <summary>
	/// Scene 0: the root bg_menu, whose Generator_menu holds the four prefabs and the views, then
	/// the active MenuCanvas and four root panels built hidden.
	/// </summary>
	public static void Menu () {
		var bg = Obj ("bg_menu", null, "bg_menu");
		bg.AddComponent<AudioSource> ();
		var menu = bg.AddComponent<Generator_menu> ();
		menu.liczba = Prefab ("Digit");
		menu.liczba.AddComponent<SpriteRenderer> ();
		menu.liczba.AddComponent<Rigidbody2D> ();
		menu.soundtrack_prefab = Prefab ("Soundtrack", "soundtrack");
		menu.soundtrack_prefab.AddComponent<AudioSource> ();
		menu.soundtrack_prefab.AddComponent<Sounder> ();
		menu.shop_prefab = Shop ();
		menu.lead_prefab = Leaderboard ();

		var canvas = menu.menuCanvas = Obj ("MenuCanvas", null, "menu_canvas");
		Label ("GoldText", Obj ("Gold", canvas, "geld_world"), "");
		// NewGame gets two persistent calls, run in this order on each click: NewLvl, then
		// SetSlider.
		Btn ("NewGame", canvas, menu, "NewLvl").onClick.AddPersistentListener (menu, "SetSlider");
		Btn ("Shop", canvas, menu, "ShopView");
		Btn ("Leaderboard", canvas, menu, "LeaderboardView");
		Btn ("Rules", canvas, menu, "RulesView");
		Btn ("Sound", canvas, menu, "Silencer");
		Btn ("Exit", canvas, menu, "Exit");
		var rate = Obj ("Rate", canvas);
		rate.AddComponent<Button> ().onClick.AddPersistentListener (rate.AddComponent<GPrater> (), "Rater");
		// MoreGames gets its call only at the end, once MoreGamesView exists and can be passed as
		// the argument.
		var moreGames = Btn ("MoreGames", canvas);

		// The level, mode and boost screens share the hidden ModeLvl; of them, only LevelView is
		// not switched off.
		var modeLvl = menu.mode_lvl = Off (Obj ("ModeLvl"));
		var levelView = Obj ("LevelView", modeLvl);
		var slider = Obj ("Slider", levelView, "slider").AddComponent<Slider> ();
		slider.minValue = 1;
		slider.maxValue = 3;
		// maxValue is set first so the clamp keeps values up to 3. Setting 1 moves the value from
		// 0 and raises onValueChanged before any listener is added, so a later "slide Slider 1"
		// raises nothing.
		slider.value = 1;
		var handle = Obj ("Handle", slider.gameObject);
		handle.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 40);
		handle.AddComponent<HandleKnobResizer> ();
		var shake = Obj ("Shake", levelView);
		// The toggle starts off; each flip calls ShakeOn on the ShakeOnOff of the same object.
		shake.AddComponent<Toggle> ().onValueChanged.AddPersistentListener (shake.AddComponent<ShakeOnOff> (), "ShakeOn");
		var modeView = Off (Obj ("ModeView", modeLvl));
		// The ModeView sits on the label's object, and the three mode buttons below pass it 1, 2
		// or 3.
		var modeText = Label ("ModeText", modeView, "").gameObject.AddComponent<ModeView> ();
		Btn ("Add", modeView, modeText, "ModeUpdate", 1);
		// Multi and MultiX, like X2 and X3 below, start disabled and carry tags equal to shop item
		// names.
		Btn ("Multi", modeView, modeText, "ModeUpdate", 2, "multi").interactable = false;
		Btn ("MultiX", modeView, modeText, "ModeUpdate", 3, "multix").interactable = false;
		var boostView = Off (Obj ("BoostView", modeLvl));
		Label ("multiInfo", boostView, "Chosen Boost: No boost");
		Btn ("NoBoost", boostView, menu, "ChangeMulti", 1);
		Btn ("X2", boostView, menu, "ChangeMulti", 2, "x2").interactable = false;
		Btn ("X3", boostView, menu, "ChangeMulti", 3, "x3").interactable = false;
		var lvlview = Label ("lvlview", modeLvl, "Easy x1!").gameObject.AddComponent<Level_PlayerPref> ();
		slider.onValueChanged.AddPersistentListener (lvlview, "Level_update");
		Btn ("Proceed", modeLvl, menu, "Proceed");
		// Back has no call of its own here, only the tag "back"; a click on it does nothing unless
		// a listener is added at run time.
		Btn ("Back", modeLvl, tag: "back");

		menu.rules = Off (Obj ("Rules"));
		Label ("RulesText", menu.rules, "Add up (or multiply) the falling numbers, type the result and press OK before the screen fills up.");
		Btn ("RulesBack", menu.rules, menu, "toMenuFromRules");
		menu.quit = Off (Obj ("Quit"));
		var quitter = menu.quit.AddComponent<Quitter> ();
		Btn ("Yes", menu.quit, quitter, "ExitSure", true);
		Btn ("No", menu.quit, quitter, "ExitSure", false);
		var moreGamesView = Off (Obj ("MoreGamesView"));
		Btn ("Store", moreGamesView, menu, "toStore");
		Btn ("Whirl", moreGamesView, menu, "toWhirl");
		Btn ("MenuBack", moreGamesView, menu, "loadMenu");
		moreGames.onClick.AddPersistentListener (menu, "loadViewFromMenu", moreGamesView);
	}

	/// <summary>
	/// A prefab tagged shop_canvas: a Buyer holding the NoMoney prefab, a gold label with GeldView,
	/// and one row per boost with its price.
	/// </summary>
	static GameObject Shop () {
		var shop = Prefab ("Shop", "shop_canvas");
		shop.AddComponent<AudioSource> ();
		var buyer = shop.AddComponent<Buyer> ();
		buyer.noHajs_prefab = Prefab ("NoMoney", "nomoney");
		Btn ("NoMoneyOk", Label ("NoMoneyPanel", buyer.noHajs_prefab, "Not enough gold").gameObject);
		var panel = Obj ("Panel", shop);
		panel.AddComponent<PanelShopPos> ();
		Label ("GoldText", panel, "").gameObject.AddComponent<GeldView> ();
		// Nine rows, with "+20" priced 0. Each Info label shows the boost name and holds it with
		// the price in a Param; Buy_ passes that Info to Buyer.Buy, and Instantiate remaps it to
		// the clone's own Info.
		foreach (var (boost, price) in new[] { ("freeze3", 200), ("freeze5", 300), ("life", 250), ("x2", 400), ("x3", 600), ("multi", 1500), ("multix", 3000), ("shaker", 1000), ("+20", 0) }) {
			var item = Obj (boost, panel);
			item.AddComponent<BuyDisable> ();
			var info = Label ("Info", item, boost).gameObject;
			var param = info.AddComponent<Param> ();
			param.boost_name = boost;
			param.boost_price = price;
			Label ("Price", item, "" + price);
			Btn ("Buy_" + boost, item, buyer, "Buy", info);
		}
		Btn ("Back", shop, tag: "back");
		return shop;
	}

	static GameObject Leaderboard () {
		var board = Prefab ("Leaderboard");
		board.AddComponent<HiscoresViewer> ();
		Label ("SumLabel", board, "Add");
		Label ("MultiLabel", board, "Multiply");
		Label ("MultiXLabel", board, "Multiply x16");
		Label ("SumBest", board, "");
		Label ("MultiBest", board, "");
		Label ("MultiXBest", board, "");
		Btn ("Back", board, tag: "back");
		return board;
	}

	/// <summary>
	/// Scene 1, "Spielplatz": the root bg carries the Generator and the ButCLick that the keypad
	/// calls, beside the controls, three sound objects and the tutorial.
	/// </summary>
	public static void Game () {
		var bg = Obj ("bg", null, "bg");
		bg.AddComponent<SpriteRenderer> ();
		bg.AddComponent<AudioSource> ();
		var generator = bg.AddComponent<Generator> ();
		var keypad = bg.AddComponent<ButCLick> ();
		// Ten number prefabs named "0" to "9", so av_numbers[i] is named i; each has a Rigidbody2D
		// and a Param whose values are not set here.
		generator.av_numbers = Enumerable.Range (0, 10).Select (i => {
			var number = Prefab ("" + i);
			number.AddComponent<Param> ();
			number.AddComponent<Rigidbody2D> ();
			return number;
		}).ToArray ();
		generator.max_numbers = 5;
		generator.lifes = 3;
		generator.interval = 3;
		generator.interval_min = 1;
		generator.scoreboard_prefab = Scoreboard (generator);
		generator.heart2_prefab = Prefab ("heart2", "heart2");
		generator.heart3_prefab = Prefab ("heart3", "heart3");

		var controls = Obj ("controls", null, "controls");
		for (int i = 1; i <= 3; i++)
			Obj ("heart" + i, controls, "heart" + i);
		Label ("score", controls, "0", "score");
		Label ("Answer", controls, "").gameObject.AddComponent<AnswerView> ();
		for (int i = 0; i < 10; i++) {
			var key = Btn ("Key" + i, controls);
			// Each key passes its own Button to answer; its child label "Text" shows the digit.
			key.onClick.AddPersistentListener (keypad, "answer", key);
			Label ("Text", key.gameObject, "" + i);
		}
		Btn ("Del", controls, keypad, "Remover");
		Btn ("OK", controls, keypad, "ok_checker", tag: "ok_but").interactable = false;
		Btn ("Restart", controls, keypad, "Reloader");
		var boosts = Obj ("Boosts", controls).AddComponent<BoostView> ();
		boosts.freeze3_prefab = BoostButton ("Freeze3");
		boosts.freeze5_prefab = BoostButton ("Freeze5");
		boosts.life_prefab = BoostButton ("Life", "life");
		boosts.snowflake_prefab = Prefab ("Snowflake", "snowflake");
		boosts.snowflake_prefab.AddComponent<FlakeWind> ();

		foreach (var sound in new[] { "right", "wrong", "life_restore" })
			Obj (sound, null, sound).AddComponent<AudioSource> ();

		var tutorial = Obj ("Tutorial").AddComponent<ButExplainer> ();
		var step1 = Label ("Step1", tutorial.gameObject, "Numbers fall from the top. Type their sum on the keypad and press OK.").gameObject;
		Btn ("Next", step1, tutorial, "Continue", 1);
		var step2 = Off (Label ("Step2", tutorial.gameObject, "A wrong answer or a full screen costs a heart. Boosts freeze time or give a heart back.").gameObject);
		Btn ("GotIt", step2, tutorial, "GotIt");
	}

	/// <summary>
	/// The again and menu buttons have no call, only tags. Video and Store target the scene's
	/// Generator, which lies outside this prefab, so a clone's calls keep pointing at it.
	/// </summary>
	static GameObject Scoreboard (Generator generator) {
		var board = Prefab ("Scoreboard");
		Label ("Result", board, "");
		Label ("geld", board, "", "geld");
		Btn ("again", board, tag: "again");
		Btn ("menu", board, tag: "menu");
		Btn ("Video", board, generator, "ShowRewVid");
		Btn ("Store", board, generator, "toStore");
		Label ("Label", board, "Watch a video or see our other games");
		Off (Label ("NewRecord", board, "New record!").gameObject);
		return board;
	}

	static GameObject BoostButton (string name, string tag = null) {
		var button = Prefab (name, tag);
		button.AddComponent<Button> ();
		Label ("Text", button, name);
		return button;
	}
}
