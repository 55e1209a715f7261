// The start: it does the engine's part for the game's scripts and no more. It builds the scene in
// code, with blank placeholders for the art, runs frames of FrameTime seconds and turns each typed
// command into what Unity would hand the scripts. Commands: see README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Start must run before Run: every command looks objects up in the scene that Build makes, and the
/// card command needs the GameManager object.
/// </summary>
public static class Example {
	/// <summary>
	/// Each frame advances time by 0.1 s, so a timer that counts whole seconds ticks once every ten
	/// frames, and wait 1 runs ten frames.
	/// </summary>
	public const float FrameTime = 0.1f;
	/// <summary>
	/// Index k names prefab k, its material and its face sprite (2 gives Red and Red-face); the
	/// card command's first number is this index, and getNextColor turns cardSet[k] into
	/// cardSet[k+1].
	/// </summary>
	static readonly string[] cardNames = { "Yellow", "Orange", "Red", "PeterRiver", "Emerald", "Turquoise", "Green", "DeepBlue",
		"Lilac", "Pink", "Purple", "Asphalt", "SandyBrown", "CharlieBrown", "Black" };
	/// <summary>
	/// Packed 0xRRGGBB values, one per entry of cardNames and in the same order; Build reads both
	/// arrays with one index, so they must keep the same length.
	/// </summary>
	static readonly int[] cardColours = { 0xF1C40F, 0xE67E22, 0xE74C3C, 0x3498DB, 0x2ECC71, 0x1ABC9C, 0x8BC34A, 0x1F3A93,
		0xC8A2C8, 0xFF69B4, 0x8E44AD, 0x34495E, 0xF4A460, 0x8B5A2B, 0x1E1E1E };

	/// <summary>
	/// Runs until ReadLine returns null at the end of input, and hands every line to Run, blank
	/// ones included.
	/// </summary>
	public static void Main (string[] args) {
		Start(args);
		for (string line; (line = Console.ReadLine()) != null; ) {
			Run(line);
		}
	}

	/// <summary>
	/// A fresh scene; KEY=VALUE arguments are preferences saved by an earlier run.
	/// </summary>
	public static void Start (params string[] prefs) {
		// The scene is reset before the preferences are stored, and both happen before Build, so
		// scripts that read PlayerPrefs as the scene comes up see the saved values. GameManager
		// reading GameMode is one of them.
		Engine.Reset();
		foreach (string pref in prefs) {
			// Only the first '=' splits: "a=b=c" gives key a and value b=c, while an argument with
			// no '=' yields one part and keyValue[1] throws.
			string[] keyValue = pref.Split('=', 2);
			Pref(keyValue[0], keyValue[1]);
		}
		Build();
		Engine.Frame(FrameTime);
	}

	static void Pref (string key, string value) {
		int number;
		// Integer text is stored as an int and anything else as a string, so GameMode=3 is read
		// back through GetInt while a name is read through GetString.
		if (int.TryParse(value, out number)) {
			PlayerPrefs.SetInt(key, number);
		} else {
			PlayerPrefs.SetString(key, value);
		}
	}

	// Roots are built inactive and shown once filled in, as Unity loads a scene.
	static GameObject Make (string name, GameObject parent = null) {
		GameObject g = new GameObject(name);
		// Only roots start inactive; a child keeps its own active flag and shows once every
		// ancestor is active, which Build arranges by activating chosen roots at its end.
		if (parent == null) {
			g.SetActive(false);
		} else {
			g.transform.parent = parent.transform;
		}
		return g;
	}

	/// <summary>
	/// Returns the object rather than the new component, so components chain in one expression;
	/// where fields must be set, Build calls AddComponent instead.
	/// </summary>
	static GameObject With<T> (this GameObject g) where T : Component, new() {
		g.AddComponent<T>();
		return g;
	}

	static GameObject Label (string name, GameObject parent) {
		return Make(name, parent).With<UILabel>();
	}

	static GameObject Sprite (string name, GameObject parent, string sprite) {
		GameObject g = Make(name, parent);
		g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
		return g;
	}

	static UISprite Widget (string name, GameObject parent, string sprite) {
		UISprite widget = Make(name, parent).AddComponent<UISprite>();
		widget.spriteName = sprite;
		return widget;
	}

	static void Build () {
		GameObject manager = Make("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		manager.AddComponent<ScoreManager>();
		manager.AddComponent<TimedMode>();
		BUTTONCLICK gui = manager.AddComponent<BUTTONCLICK>();
		manager.AddComponent<EvolutionPowerups>();

		GameObject camera = Make("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().backgroundColor = new Color32(244, 244, 244, 255);
		camera.transform.position = new Vector3(0, 0, -10);

		// The prefabs sit under an inactive holder, out of the scene's play.
		GameObject prefabs = Make("Prefabs");
		game.cardSet = new GameObject[cardNames.Length];
		for (int k = 0; k < cardNames.Length; k++) {
			GameObject card = game.cardSet[k] = Sprite(cardNames[k], prefabs, "card");
			card.tag = "Cards";
			card.layer = 8;
			int rgb = cardColours[k];
			// Each prefab gets its own Material because getNextColor finds a card's colour by
			// comparing sharedMaterial references. The shifts split 0xRRGGBB into bytes, so a
			// made-up 0x123456 gives 0x12, 0x34 and 0x56, and each byte cast keeps the low eight
			// bits.
			card.GetComponent<SpriteRenderer>().sharedMaterial = new Material { name = cardNames[k], color = new Color32((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb, 255) };
			Sprite("Face", card, cardNames[k] + "-face");
			GameObject popup = Make("Popup", card).With<TextMesh>().With<huesearnedtextpopup>();
			// Disabled, so the popup text stays hidden until the popup script shows it.
			popup.AddComponent<MeshRenderer>().enabled = false;
		}
		GameObject equals = Sprite("Equals", prefabs, "equals");

		game.foreground = Make("Foreground");
		game.whereToShowNext = Sprite("whereToShowNext", null, "next");

		GameObject panel = gui.gamePanel = Make("GamePanel");
		Label("Hint", panel).With<ingameHUD>();
		Label("Score", panel).With<score_display>();
		Label("ScoreTitle", panel).With<scorelabelChange>();
		Label("ModeLabel", panel).With<modebased_Label>();
		modebased_TextureSwap swap = Make("ModePicture", panel).With<UITexture>().AddComponent<modebased_TextureSwap>();
		swap.timedMode = new Texture { name = "timed" };
		swap.movesMode = new Texture { name = "moves" };
		Widget("Instruction", panel, "").gameObject.AddComponent<instructionTexture>();
		// Both power-up buttons target the GameManager object, so their click messages reach
		// BUTTONCLICK's handlers there.
		Button("Powerup_Single", panel, manager, "clicked_SingleLevelUp");
		Button("Powerup_Multiple", panel, manager, "clicked_MultipleLevelUp");
		Label("BoosterCount", panel).With<pointbooster_amount>();
		gui.gameendlessPanel = Make("GameEndlessPanel");
		gui.powerupPanel = Make("PowerupPanel");

		GameObject gameOver = Make("GameOver");
		Label("FinalScore", gameOver).With<gameover_ScoreLabel>();
		Label("HuesEarned", gameOver).With<huesEarnedDisplay>();
		Make("Share", gameOver).With<share_other_pressed>();

		GameObject home = Make("Home");
		GameObject message = Label("Modebased_message", home).With<UIAnchor>().With<homescreenModeMsg>();
		TweenPosition slide = message.AddComponent<TweenPosition>();
		// The slide runs from x=-4 to the label's resting place; setting localPosition to the end
		// point as well makes the label start at rest rather than off to the left.
		slide.from = new Vector3(-4, 2, 0);
		slide.to = message.transform.localPosition = new Vector3(0, 2, 0);
		string[] modes = { "Timed", "Moves", "NoLimit" };
		for (int m = 0; m < modes.Length; m++) {
			GameObject mode = Make(modes[m], home).With<UIImageButton>();
			my_togglebutton toggle = mode.AddComponent<my_togglebutton>();
			// Mode numbers start at 1: Timed is 1, Moves 2 and NoLimit 3, the values GameManager
			// keeps in gameMode, where 1 starts the timer.
			toggle.gameMode = m + 1;
			toggle.isMainScreen = true;
			toggle.normal = Widget("Normal", mode, "button");
			toggle.pressed = Widget("Pressed", mode, "button-pressed");
			toggle.displayTexture = Make("Display", mode).With<UIAnchor>();
			toggle.displayTexture.AddComponent<UITexture>().mainTexture = new Texture { name = modes[m] };
		}
		Label("HighScore", home).With<highscore_display>();
		Label("TotalHues", home).With<huestotaldisplay>();
		// With a null target the click message goes to the button's own object, where musicClick
		// sits; the Icon child carries the colour changer.
		Widget("Icon", Button("Music", home, null, "clicked_Music").With<musicClick>(), "music").gameObject.AddComponent<musicbuttoncolorchange>();
		Widget("Icon", Button("Sound", home, null, "clicked_Sound").With<soundClick>(), "sound").gameObject.AddComponent<soundbuttonchangecolor>();
		Make("Alias", home).With<UIInput>().With<yourAliasName>();

		GameObject clan = Make("ClanScreen");
		gui.clanPanel = Make("clanPanel", clan);
		Label("UpgradeLabel", gui.clanPanel).With<shouldUpgradeHues>();
		gui.clanArea = Make("clanArea", clan);
		gui.clanArea.AddComponent<clanScript>().bgBoard = Make("bgBoard", gui.clanArea);
		gui.claninfoPanel = Make("claninfoPanel", clan).With<clanInfo>();
		// Make leaves children active, so the info panel is hidden by hand until a card is chosen.
		gui.claninfoPanel.SetActive(false);
		Label("Card_Name", gui.claninfoPanel);
		Label("Card_Info", gui.claninfoPanel);
		Sprite("Face", Sprite("clanCardSelected", clan, "card"), "");

		fillCheatSheet sheet = Make("CheatSheet").AddComponent<fillCheatSheet>();
		sheet.equals = equals;
		sheet.DisplayCS_Panel = Make("DisplayCS_Panel", sheet.gameObject);

		// Prefabs, PowerupPanel, GameOver, ClanScreen and CheatSheet stay inactive; the rest is
		// activated only after every component is added, so their scripts come up with the whole
		// scene built.
		foreach (GameObject shown in new[] { manager, camera, game.foreground, game.whereToShowNext, panel, gui.gameendlessPanel, home }) {
			shown.SetActive(true);
		}
	}

	static GameObject Button (string name, GameObject parent, GameObject target, string functionName) {
		UIButtonMessage button = Make(name, parent).AddComponent<UIButtonMessage>();
		button.target = target;
		button.functionName = functionName;
		return button.gameObject;
	}

	/// <summary>
	/// The first object of that name in scene order, inactive ones included; a path such as
	/// Cell00/Popup goes on through the children.
	/// </summary>
	public static GameObject Find (string path) {
		string[] names = path.Split('/');
		GameObject found = Engine.Objects().FirstOrDefault(g => g.name == names[0]);
		foreach (string name in names.Skip(1)) {
			// Once a step finds nothing, found stays null through the remaining names, and the
			// throw below reports the whole path.
			found = found?.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
		}
		if (found == null) {
			throw new ArgumentException("no object named " + path);
		}
		return found;
	}

	/// <summary>
	/// One typed command, then its frames: one, or as many as wait asks for.
	/// </summary>
	public static void Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		int frames = 1;
		KeyCode? key = null;
		// Words from the third on, rejoined with single spaces, for submit and pref: "submit Alias
		// Zed   Q" gives "Zed Q".
		string rest = string.Join(" ", words.Skip(2));
		try {
			switch (words[0]) {
			case "look":
				foreach (GameObject g in words.Length > 1 ? new[] { Find(words[1]) } : Engine.Objects().Where(g => g.transform.parent == null)) {
					Look(g, "");
				}
				break;
			case "wait":
				// Seconds divided by FrameTime, rounded and at least 1: wait 1 gives 10 frames,
				// while wait 0.02 gives 0.2, which rounds to 0 and is raised to 1.
				frames = Math.Max(1, (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime));
				break;
			case "tap":
				Send("OnTap", new TapGesture { Selection = Find(words[1]) });
				break;
			case "swipe":
				Send("OnSwipe", new SwipeGesture());
				break;
			case "click":
				Find(words[1]).SendMessage("OnClick");
				break;
			case "key":
				// "key left" parses "leftArrow" case-insensitively as KeyCode.LeftArrow; the key
				// reaches only this command's first frame.
				key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1] + "Arrow", true);
				break;
			case "submit":
				GameObject input = Find(words[1]);
				input.GetComponent<UIInput>().text = rest;
				input.SendMessage("OnSubmit");
				break;
			case "show":
			case "hide":
				Find(words[1]).SetActive(words[0] == "show");
				break;
			case "set":
				// "set GameManager TimedMode.timeleft 8" finds the component by class name and the
				// public field by name. A missing component or field throws, and a name without a
				// dot makes names[1] throw.
				string[] names = words[2].Split('.');
				Component component = Find(words[1]).GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == names[0]);
				FieldInfo field = component?.GetType().GetField(names[1]) ?? throw new ArgumentException("no field " + words[2]);
				field.SetValue(component, Convert.ChangeType(words[3], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "pref":
				Pref(words[1], rest);
				break;
			case "card":
				// "card 3 2 0" copies cardSet[3] to (2.4, 0, 0), names it Cell20 under Foreground
				// and stores it at board cell [2,0]; i or j outside 0 to 3 throws at the store,
				// after the copy already exists.
				GameManager game = GameObject.Find("GameManager").GetComponent<GameManager>();
				int i = int.Parse(words[2]), j = int.Parse(words[3]);
				GameObject card = (GameObject)GameObject.Instantiate(game.cardSet[int.Parse(words[1])], new Vector3(i * 1.2f, -j * 1.2f, 0), Quaternion.identity);
				card.name = "Cell" + i + j;
				card.transform.parent = game.foreground.transform;
				game.currentOnscreenCards[i, j] = card;
				break;
			case "send":
				int number;
				// The argument is an int if the fourth word parses as one, else a float, and there
				// is none when the word is absent, so activatePopup 120 passes the int 120.
				Find(words[1]).SendMessage(words[2], words.Length < 4 ? null : int.TryParse(words[3], out number) ? number : (object)float.Parse(words[3], CultureInfo.InvariantCulture));
				break;
			default:
				// Unknown commands, like failed ones, still run their one frame.
				Console.WriteLine("unknown command: " + words[0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine(e.Message);
		}
		for (int f = 0; f < frames; f++) {
			// The key is held only on the first frame, so a long wait does not repeat it.
			Engine.Frame(FrameTime, f == 0 ? key : null);
		}
	}

	// A tap or swipe goes to every active receiver.
	static void Send (string message, object gesture) {
		foreach (GameObject g in Engine.Objects()) {
			g.SendMessage(message, gesture);
		}
	}

	/// <summary>
	/// Prints one line per active object, indented two more spaces per level; an inactive object
	/// hides its whole subtree.
	/// </summary>
	static void Look (GameObject g, string indent) {
		if (g.activeInHierarchy) {
			Console.WriteLine(indent + g.name + string.Concat(g.GetComponents<Component>().Select(Describe)));
			foreach (Transform child in g.transform) {
				Look(child.gameObject, indent + "  ");
			}
		}
	}

	static string Describe (Component c) {
		switch (c) {
		case Transform t:
			// Position is printed only for objects that draw or film, and rotation and scale only
			// when they differ from zero and one.
			if (!c.GetComponent<Renderer>() && !c.GetComponent<Camera>()) {
				return "";
			}
			return " at " + t.position + (t.localEulerAngles.Equals(default(Vector3)) ? "" : " turned " + t.localEulerAngles)
				+ (t.localScale.Equals(new Vector3(1, 1, 1)) ? "" : " scale " + t.localScale);
		case UILabel label:
			return " label \"" + label.text + "\"";
		case UISprite sprite:
			return " sprite " + sprite.spriteName + " " + sprite.color;
		case UITexture texture:
			return " texture " + texture.mainTexture?.name;
		case UIInput input:
			return " input \"" + input.text + "\"";
		case TextMesh mesh:
			return " text \"" + mesh.text + "\" size " + mesh.fontSize + " " + mesh.color;
		case SpriteRenderer renderer:
			return " sprite " + renderer.sprite.name + " material " + renderer.sharedMaterial?.name + (renderer.enabled ? "" : " hidden");
		case MeshRenderer renderer:
			return renderer.enabled ? " shown" : " hidden";
		case Camera camera:
			return " camera " + camera.backgroundColor;
		}
		return "";
	}
}
