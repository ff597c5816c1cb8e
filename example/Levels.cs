// The host's levels, built in code as the engine would load them: 1 the main menu, 2 the
// two-player match, 3 the one-player match. Positions are world units; the main camera sits at
// (0, 0) and shows 12.5 x 10 units on a 1000 x 800 screen, 80 pixels a unit.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
	// The buttons of the loaded level, each with the handler that its click calls.
	public static readonly List<(GameObject button, Action onClick)> buttons = new List<(GameObject, Action)> ();

	/// <summary>
	/// LoadLevel runs the builder for an index at the end of a frame, after every object that is
	/// not kept has been removed. So each builder starts from a scene that holds only kept objects.
	/// </summary>
	public static void Register ()
	{
		Application.levels[1] = Menu;
		Application.levels[2] = () => Match (GamePlay.Category.TwoPlayer);
		Application.levels[3] = () => Match (GamePlay.Category.OnePlayer);
	}

	/// <summary>
	/// The parent only ties the new object's activity, and whether it survives a level load, to the
	/// parent. The position stays a world position, since the engine's transform does not combine
	/// parent and child positions.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject made = new GameObject (name) { tag = tag };
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector3 (x, y);
		return made;
	}

	static GameObject Hidden (string name, GameObject parent = null)
	{
		GameObject made = Make (name, parent);
		made.SetActive (false);
		return made;
	}

	static GameObject Button (string name, GameObject parent, Action onClick)
	{
		GameObject button = Make (name, parent);
		buttons.Add ((button, onClick));
		return button;
	}

	/// <summary>
	/// AddComponent wakes active scripts at once, so T's Awake has already run when the caller
	/// assigns its fields. Start comes later, in the first frame in which the object is active.
	/// </summary>
	static T Widget<T> (string name, GameObject parent = null) where T : Component, new ()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	static Camera MainCamera ()
	{
		Camera camera = Widget<Camera> ("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		return camera;
	}

	static void Menu ()
	{
		// The list belongs to the loaded level, and the previous level's objects are already gone.
		buttons.Clear ();
		Camera main = MainCamera ();
		for (int side = 1; side <= 2; side++) {
			for (int i = 1; i <= 45; i++) {
				// Each side gets flag buttons 1 to 45, all at the origin and tagged Flags1 or
				// Flags2; these are the tags MainMenu saves by.
				GameObject flag = Make (i.ToString (), null, 0, 0, "Flags" + side);
				SelectFlagsBtn select = flag.AddComponent<SelectFlagsBtn> ();
				select.selectView = Hidden ("selectView", flag);
				buttons.Add ((flag, select.Select));
			}
		}
		MainMenu menu = Widget<MainMenu> ("MainMenu");
		Button ("TwoPlayer_Btn", menu.gameObject, menu.TwoPlayer_Btn);
		Button ("OnePlayer_Btn", menu.gameObject, menu.OnePlayer_Btn);
		test touchDebug = Widget<test> ("TouchLabel");
		touchDebug.abc = touchDebug.gameObject.AddComponent<UILabel> ();
		UIViewport viewport = Widget<Camera> ("ViewportCamera").gameObject.AddComponent<UIViewport> ();
		viewport.sourceCamera = main;
		// Through the main camera's 80 pixels a unit, these corners map to screen points (200,
		// 600) and (600, 200). For example, x = -3.75 * 80 + 500 = 200.
		viewport.topLeft = Make ("TopLeft", null, -3.75f, 2.5f).transform;
		viewport.bottomRight = Make ("BottomRight", null, 1.25f, -2.5f).transform;
	}

	static void Match (GamePlay.Category types)
	{
		buttons.Clear ();
		MainCamera ();
		GameObject manager = Make ("GameManager");
		GameController gc = manager.AddComponent<GameController> ();
		gc.speedMove = 4;
		gc.timeOf1Turn = 10;
		gc.timeNextTurn = 3;
		gc.minPower = 50;
		gc.maxPower = 600;
		gc.maxGoal = 3;
		gc.maxStartCheckTouch = 0.5f;
		GamePlay gp = manager.AddComponent<GamePlay> ();
		gp.types = types;
		AnimatorDefault anim = manager.AddComponent<AnimatorDefault> ();
		GameObject goalEffect = Hidden ("GoalEffect"), foulEffect = Hidden ("FoulEffect");
		anim.goal = new Goal { GoalEffect = goalEffect, shadowGoal1 = Shadow (goalEffect), shadowGoal2 = Shadow (goalEffect, false) };
		anim.foul = new Foul { foulEffect = foulEffect, shadowFoul1 = Shadow (foulEffect), shadowFoul2 = Shadow (foulEffect, false) };

		// Music goes on across levels, so the player is made once.
		if (Audio.intance == null) {
			Audio music = Widget<Audio> ("Audio");
			music.bgmPlayer = music.gameObject.AddComponent<AudioSource> ();
			music.bgmStart = new AudioClip { name = "bgmStart" };
			music.trigger = new AudioClip { name = "trigger" };
			music.goal = new AudioClip { name = "goal" };
			music.foul = new AudioClip { name = "foul" };
		}
		// Each match makes a new banner, and its Awake points the shared intance at it.
		Widget<AndroidAdMobBannerInterstitial2> ("Banner");

		// The ball and the ten pieces hang under allBall, which is hidden at the end. Their
		// scripts are already awake, but they neither start nor update, and their bodies are not
		// moved, until something activates allBall.
		gp.allBall = Make ("allBall");
		gp.ballAdmin = Body ("ball", gp.allBall);
		gp.ballAdmin.AddComponent<BallAdmin> ().shadow = Make ("shadow", gp.ballAdmin);
		gp.posDefaultBallAdmin = Make ("kickOffSpot").transform;
		gp.play = new Play { itemPlayer1 = new GameObject[5], itemPlayer2 = new GameObject[5] };
		for (int i = 0; i < 5; i++) {
			// These are pieces p11 to p15 and p21 to p25, tagged by side.
			gp.play.itemPlayer1[i] = Piece ("p1" + (i + 1), gp.allBall, "ItemPlayer1");
			gp.play.itemPlayer2[i] = Piece ("p2" + (i + 1), gp.allBall, "ItemPlayer2");
		}
		gp.allBall.SetActive (false);

		// Formation k: a keeper and four pieces a side, side 2 mirroring side 1.
		gp.align = new Align ();
		for (int k = 1; k <= 14; k++) {
			Transform[] spots = new Transform[10];
			for (int i = 0; i < 5; i++) {
				// Side 1's keeper stands at (-5, 0); pieces with odd i go above the middle and
				// even i below. For k = 1, i = 1 gives (-4.45, 1.6) and i = 2 gives (-3.9, -2.0).
				// Spots 5 to 9 repeat them at -x.
				float x = -5 + i * (0.5f + 0.05f * k), y = i == 0 ? 0 : (i % 2 * 2 - 1) * (0.8f + 0.4f * ((i + k) % 4));
				spots[i] = Make ("spot", null, x, y).transform;
				spots[i + 5] = Make ("spot", null, -x, y).transform;
			}
			// Align must declare public fields align1 to align14, each holding one formation's
			// Transform array, since they are looked up by name.
			typeof (Align).GetField ("align" + k).SetValue (gp.align, spots);
		}
		// The goals are triggers at x = -6 and x = 6, tagged Goal1 and Goal2, which are the tags
		// ItemPlayer counts. The host's trigger and exit commands deliver their messages.
		Make ("Goal1", null, -6, 0, "Goal1").AddComponent<Collider2D> ().isTrigger = true;
		Make ("Goal2", null, 6, 0, "Goal2").AddComponent<Collider2D> ().isTrigger = true;

		gp.backGround_Black = Make ("backGround_Black");
		gp.selectTeam1_Menu = FormationMenu ("selectTeam1_Menu", gp);
		gp.selectTeam2_Menu = FormationMenu ("selectTeam2_Menu", gp);
		// Only the first team's formation menu starts visible.
		gp.selectTeam2_Menu.SetActive (false);
		gp.setting_Menu = Hidden ("setting_Menu");
		gp.volumeEffect = Widget<UISlider> ("volumeEffect", gp.setting_Menu);
		gp.volumeBGM = Widget<UISlider> ("volumeBGM", gp.setting_Menu);
		Button ("X_Setting_Menu", gp.setting_Menu, gp.X_Setting_Menu);
		gp.quitMenu = Hidden ("quitMenu");
		Button ("Yes_Btn", gp.quitMenu, gp.Yes_Btn);
		Button ("No_Btn", gp.quitMenu, gp.No_Btn);
		gp.gameOverMenu = Hidden ("gameOverMenu");
		// This tween grows the menu from scale 0 to 1 when played.
		gp.gameOverMenu.AddComponent<TweenScale> ().from = new Vector3 (0, 0, 1);
		gp.gameOverMenu.GetComponent<TweenScale> ().to = new Vector3 (1, 1, 1);
		gp.numGoalOfPlayerText = Widget<UILabel> ("numGoalOfPlayerText", gp.gameOverMenu);
		Button ("PlayAgain_Btn", gp.gameOverMenu, gp.PlayAgain_Btn);
		Button ("MainMenu_Btn", gp.gameOverMenu, gp.MainMenu_Btn);
		gp.team_BtnObj = Button ("Team_Btn", null, gp.Team_Btn);
		gp.team_BtnObj.SetActive (false);
		Button ("Setting_Btn", null, gp.Setting_Btn);
		Button ("Back_Btn", null, gp.Back_Btn);

		gp.goalPlayer1Text = Widget<UILabel> ("goalPlayer1Text");
		gp.goalPlayer2Text = Widget<UILabel> ("goalPlayer2Text");
		gp.goalPlayer1Text.text = gp.goalPlayer2Text.text = "0";
		gp.flag1 = Widget<UISprite> ("flag1");
		gp.flag2 = Widget<UISprite> ("flag2");
		gp.flagOfOneTeam = Widget<UISprite> ("flagOfOneTeam");
		gp.flagOfTwoTeam = Widget<UISprite> ("flagOfTwoTeam");
		gp.timePlayer1Bar = Widget<UISprite> ("timePlayer1Bar");
		gp.timePlayer2Bar = Widget<UISprite> ("timePlayer2Bar");
	}

	static GameObject Shadow (GameObject parent, bool active = true)
	{
		TweenPosition tween = Widget<TweenPosition> (parent.name + "Shadow", parent);
		tween.to = new Vector3 (0, 1);
		// An effect's first shadow starts shown and its second starts hidden.
		tween.gameObject.SetActive (active);
		return tween.gameObject;
	}

	static GameObject Body (string name, GameObject parent, string tag = "Untagged")
	{
		GameObject body = Make (name, parent, 0, 0, tag);
		// With 0.02 s frames, drag 1.2 keeps 1 / 1.024 of the velocity each frame, about 97.7 %.
		body.AddComponent<Rigidbody2D> ().drag = 1.2f;
		body.AddComponent<Collider2D> ();
		return body;
	}

	static GameObject Piece (string name, GameObject parent, string tag)
	{
		GameObject piece = Body (name, parent, tag);
		// Show reports the piece as highlighted when this hidden select child is active.
		piece.AddComponent<ItemPlayer> ().select = Hidden ("select", piece);
		return piece;
	}

	// It slides in from below; each formation button grows once the menu's edge has passed it.
	static GameObject FormationMenu (string name, GamePlay gp)
	{
		GameObject menu = Make (name);
		// The menu rises from (0, -10) to its tween's to, which is left at zero, over 0.3 s.
		TweenPosition slide = menu.AddComponent<TweenPosition> ();
		slide.from = new Vector3 (0, -10);
		slide.duration = 0.3f;
		for (int n = 1; n <= 14; n++) {
			// Buttons 1 to 14 step down 0.5 units from y = -1, so button 14 sits at -7.5.
			GameObject button = Make (n.ToString (), menu, 0, -1 - 0.5f * (n - 1));
			buttons.Add ((button, button.AddComponent<AlignButton> ().SelectTeam));
			button.AddComponent<ButtonScale> ().selectPos = menu.transform;
			button.AddComponent<TweenScale> ();
		}
		Button ("X_Btn", menu, gp.X_Btn);
		return menu;
	}
}
