// The host: does the engine's part for the game's scripts. It registers the levels, loads the main
// menu, runs frames of 0.02 s and reads one command a line from stdin (the README lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	const float frame = 0.02f;
	/// <summary>
	/// This holds the last position of each finger id, kept across commands for the whole run, so a
	/// touch's deltaPosition is measured from that finger's previous touch.
	/// </summary>
	static readonly Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2> ();

	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) Console.Write (Run (line));
	}

	public static void Start ()
	{
		// Builders must be registered first, because LoadLevel only records the index and the
		// first of the two frames builds level 1 at its end.
		Levels.Register ();
		Application.LoadLevel (1);
		Frames ();
	}

	// A second frame lets a level that has just loaded start.
	static void Frames ()
	{
		Application.Frame (frame);
		Application.Frame (frame);
	}

	public static string Run (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Input commands fall through to two frames after the switch, while wait and show return
		// at once. A missing word, a bad number, or an unknown phase or key name becomes the
		// cannot-read line.
		try {
			switch (word.Length == 0 ? "" : word[0]) {
			case "":
				return "";
			case "click":
				// The optional third word is a tag. It is needed for flag buttons, which are named
				// 1 to 45 once per side and tagged Flags1 or Flags2, as in click 7 Flags2.
				var click = Levels.buttons.FirstOrDefault (b => b.button.activeInHierarchy && b.button.name == word[1] && (word.Length < 3 || b.button.tag == word[2]));
				if (click.button == null) return "no button " + word[1] + " to click\n";
				click.onClick ();
				break;
			case "slide":
				UISlider slider = Object.FindObjectsOfType<UISlider> ().FirstOrDefault (s => s.name == word[1]);
				if (slider == null) return "no slider " + word[1] + " to slide\n";
				slider.value = Number (word[2]);
				break;
			case "touch":
				// The touch command's third and fourth words are x and y. The optional fifth word
				// is the finger id, which defaults to 0.
				int id = word.Length > 4 ? int.Parse (word[4]) : 0;
				Vector2 position = new Vector2 (Number (word[2]), Number (word[3]));
				// A finger's first touch has a zero delta. For example, touch began 500 400
				// followed by touch ended 560 400 gives the release a delta of (60, 0).
				Vector2 last = fingers.TryGetValue (id, out Vector2 before) ? before : position;
				fingers[id] = position;
				// The touch lives only in the next frame, which clears Input.touches at its end.
				// The phase name is matched without regard to case.
				Input.touches.Add (new Touch { phase = Enum.Parse<TouchPhase> (word[1], true), position = position, deltaPosition = new Vector2 (position.x - last.x, position.y - last.y), fingerId = id });
				break;
			case "key":
				Input.keysDown.Add (Enum.Parse<KeyCode> (word[1], true));
				break;
			case "trigger":
			case "exit":
			case "collide":
				GameObject a = GameObject.Find (word[1]), b = GameObject.Find (word[2]);
				// Find returns only active objects, so a hidden object counts as missing here.
				if (a == null || b == null) return "no object " + (a == null ? word[1] : word[2]) + "\n";
				string message = word[0] == "trigger" ? "OnTriggerEnter2D" : word[0] == "exit" ? "OnTriggerExit2D" : "OnCollisionEnter2D";
				// Each side gets the other's Collider2D, or null if it has none. The collide
				// command passes a new, empty Collision2D instead.
				a.SendMessage (message, word[0] == "collide" ? new Collision2D () : b.GetComponent<Collider2D> ());
				b.SendMessage (message, word[0] == "collide" ? new Collision2D () : a.GetComponent<Collider2D> ());
				break;
			case "wait":
				// Seconds become rounded frames, with no extra frames afterwards. For example,
				// wait 1 runs 50 frames, while wait 0.01 rounds 0.5 to even and runs none.
				for (int n = (int)Math.Round (Number (word[1]) / frame); n > 0; n--) Application.Frame (frame);
				return "";
			case "show":
				return Show ();
			default:
				return "unknown command " + word[0] + "\n";
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
			return "cannot read: " + line + "\n";
		}
		Frames ();
		return "";
	}

	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);

	// What a player would see, and the sounds played since the last show.
	static string Show ()
	{
		// The menus, effects and banner are reported only in levels 2 and 3, where a GamePlay is
		// built.
		StringBuilder s = new StringBuilder ("level " + Application.loadedLevel + "\n");
		GamePlay gp = Application.loadedLevel > 1 ? GamePlay.intance : null;
		if (gp != null) {
			GameObject[] shown = { gp.backGround_Black, gp.selectTeam1_Menu, gp.selectTeam2_Menu, gp.setting_Menu, gp.quitMenu, gp.gameOverMenu, gp.anim.goal.GoalEffect, gp.anim.foul.foulEffect };
			s.AppendLine ("shown: " + string.Join (" ", shown.Where (m => m.activeSelf).Select (m => m.name)));
		}
		// Names that start with a digit are left out here; these are the flag and formation
		// buttons. Chosen flags and scaled buttons get lines of their own below.
		s.AppendLine ("buttons: " + string.Join (" ", Levels.buttons.Select (b => b.button).Where (b => b.activeInHierarchy && !char.IsDigit (b.name[0])).Select (b => b.name)));
		foreach (SelectFlagsBtn flag in Object.FindObjectsOfType<SelectFlagsBtn> ().Where (f => f.selectView.activeSelf)) s.AppendLine ("chosen " + flag.tag + " flag " + flag.name);
		foreach (UILabel label in Object.FindObjectsOfType<UILabel> ()) s.AppendLine ("label " + label.name + ": " + label.text);
		foreach (UISprite sprite in Object.FindObjectsOfType<UISprite> ()) {
			string colour = sprite.color == Color.green ? "green" : sprite.color == Color.yellow ? "yellow" : sprite.color == Color.red ? "red" : "-";
			// A sprite with a sprite name prints that name. Otherwise it prints its fill and
			// colour, such as fill 0.50 green.
			s.AppendLine ("sprite " + sprite.name + ": " + (sprite.spriteName ?? "fill " + sprite.fillAmount.ToString ("F2", CultureInfo.InvariantCulture) + " " + colour));
		}
		foreach (BallAdmin ball in Object.FindObjectsOfType<BallAdmin> ()) s.AppendLine ("ball " + (Vector2)ball.transform.position);
		foreach (ItemPlayer piece in Object.FindObjectsOfType<ItemPlayer> ()) s.AppendLine ("piece " + piece.name + " " + (Vector2)piece.transform.position + (piece.select.activeSelf ? " highlighted" : ""));
		foreach (ButtonScale button in Object.FindObjectsOfType<ButtonScale> ().Where (b => b.transform.localScale.x != 1)) s.AppendLine ("button " + button.name + " scale " + button.transform.localScale.x.ToString ("F1", CultureInfo.InvariantCulture));
		foreach (UIViewport viewport in Object.FindObjectsOfType<UIViewport> ()) s.AppendLine ("viewport " + viewport.camera.rect + " size " + viewport.camera.orthographicSize);
		if (gp != null) s.AppendLine ("banner " + (AndroidAdMobBannerInterstitial2.intance.isShown ? "shown" : "hidden"));
		if (Audio.intance != null) s.AppendLine ("music " + Audio.intance.bgmPlayer.clip.name + " volume " + Audio.intance.bgmPlayer.volume);
		s.AppendLine ("sounds: " + string.Join (", ", AudioSource.played));
		AudioSource.played.Clear ();
		return s.ToString ();
	}
}
