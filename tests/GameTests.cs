/*
 * Drives the game end to end through the example's host: each test restarts it with Host.Start,
 * sends text commands (clicks, touches, waits, triggers, "show") through Host.Run, and checks the
 * returned text and the objects reachable from GamePlay.intance. The helpers build on one another:
 * StartMatch passes the menus, Piece and SideToPlay read the pieces of a side, and Shoot turns a
 * piece's world position into a touch drag. Tests share static game state and PlayerPrefs, so the
 * assembly runs them one at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads the main menu through the example's host and plays as a player would.
public class GameTests
{
	/// <summary>
	/// Read again on every access, so after a Host.Start the helpers see the current instance and
	/// not one held from an earlier match.
	/// </summary>
	static GamePlay gp => GamePlay.intance;

	/// <summary>
	/// Runs the commands in order and joins their outputs with no separator, so a Contains check
	/// sees the output of every command, not only the last one.
	/// </summary>
	static string Run (params string[] commands) => string.Concat (commands.Select (Host.Run));

	static void StartMatch (string start = "TwoPlayer_Btn", string pick1 = "X_Btn", string pick2 = "X_Btn")
	{
		Host.Start ();
		Run ("click " + start, "click " + pick1, "click " + pick2);
	}

	/// <summary>
	/// Side 1 maps to itemPlayer1 and any other value maps to itemPlayer2; i indexes that array.
	/// </summary>
	static ItemPlayer Piece (int side, int i = 0) => (side == 1 ? gp.play.itemPlayer1 : gp.play.itemPlayer2)[i].GetComponent<ItemPlayer> ();

	/// <summary>
	/// Only each side's first piece is checked, and side 1 wins if both are highlighted; 0 means
	/// neither side is highlighted.
	/// </summary>
	static int SideToPlay () => Piece (1).select.activeSelf ? 1 : Piece (2).select.activeSelf ? 2 : 0;

	// Touches the side's first piece and lets go 80 pixels behind it.
	static void Shoot (int side)
	{
		// Projects the piece through the main camera, so the touch starts on the piece in screen
		// pixels.
		Vector3 at = Camera.main.WorldToScreenPoint (Piece (side).transform.position);
		// Invariant formatting keeps '.' as the decimal mark in the command text whatever the
		// current culture is; the release point is 80 pixels left of the piece for side 1 and
		// right of it for side 2.
		Run (FormattableString.Invariant ($"touch began {at.x} {at.y}"), FormattableString.Invariant ($"touch ended {at.x + (side == 1 ? -80 : 80)} {at.y}"));
	}

	// Within a drift of what a shot leaves after the reset.
	static bool At (GameObject[] pieces, Transform[] spots, int first) => pieces.Select ((p, i) => Vector3.Distance (p.transform.position, spots[first + i].position) < 0.3f).All (b => b);

	static string PlayToGameOver ()
	{
		StartMatch ();
		gp.GetComponent<GameController> ().maxGoal = 1;
		int side = SideToPlay ();
		Shoot (side);
		Run ("wait 3.2");
		Shoot (3 - side);
		return Run ("trigger ball Goal1", "wait 3", "show");
	}

	/// <summary>
	/// Clicking flag 3 and then flag 7 leaves only 7 marked; starting saves Flag1 as "7", a Flag2
	/// in 1..45, and loads level 2.
	/// </summary>
	[Fact]
	public void FlagChoiceMarksOneFlagAndStartingSavesIt ()
	{
		Host.Start ();
		string shown = Run ("click 3 Flags1", "click 7 Flags1", "show");
		Assert.Contains ("chosen Flags1 flag 7", shown);
		Assert.DoesNotContain ("flag 3", shown);
		Run ("click TwoPlayer_Btn");
		Assert.Equal ("7", PlayerPrefs.GetString ("Flag1"));
		Assert.InRange (int.Parse (PlayerPrefs.GetString ("Flag2")), 1, 45);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("7", gp.flag1.spriteName);
		Assert.Equal (PlayerPrefs.GetString ("Flag2"), gp.flagOfTwoTeam.spriteName);
	}

	/// <summary>
	/// Two-player highlights exactly one side; one-player loads level 3 and always starts with side
	/// 1.
	/// </summary>
	[Fact]
	public void MatchStartHighlightsTheSideThatKicksOff ()
	{
		Host.Start ();
		Run ("click TwoPlayer_Btn");
		Assert.Contains (SideToPlay (), new[] { 1, 2 });
		Assert.False (Piece (1).select.activeSelf && Piece (2).select.activeSelf);
		Host.Start ();
		Run ("click OnePlayer_Btn");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (1, SideToPlay ());
		Assert.False (Piece (2).select.activeSelf);
	}

	[Fact]
	public void FormationsPickedBeforeKickOffPlaceThePieces ()
	{
		// Side 1 takes formation 2 and fills align2 from index 0; side 2 keeps the default and is
		// checked against align1 from index 5, for example piece 0 of side 2 against align1[5].
		StartMatch ("TwoPlayer_Btn", "2", "X_Btn");
		Assert.True (At (gp.play.itemPlayer1, gp.align.align2, 0));
		Assert.True (At (gp.play.itemPlayer2, gp.align.align1, 5));
		Assert.True (gp.ballAdmin.transform.position == gp.posDefaultBallAdmin.position);
		// "shown: \n" means no menu is open.
		Assert.Contains ("shown: \n", Run ("show"));
	}

	[Fact]
	public void FormationChangeInAMatchMovesNothingAndAppliesAtTheNextReset ()
	{
		// The ball and an opposing piece are moved by hand, and formations 4 and 5 are picked
		// mid-turn; neither piece moves and the turn stays put until the goal reset places the new
		// formations.
		StartMatch ();
		int side = SideToPlay ();
		gp.ballAdmin.transform.position = new Vector3 (1, 1);
		Vector3 piece = Piece (3 - side).transform.position = new Vector3 (-1, 2);
		Run ("click Team_Btn", "click 4", "click 5");
		Assert.True (gp.ballAdmin.transform.position == new Vector3 (1, 1));
		Assert.True (Piece (3 - side).transform.position == piece);
		Assert.Equal (side, SideToPlay ());
		Shoot (side);
		Run ("trigger ball Goal1", "wait 4");
		Assert.True (At (gp.play.itemPlayer1, gp.align.align4, 0));
		Assert.True (At (gp.play.itemPlayer2, gp.align.align5, 5));
	}

	[Fact]
	public void FormationChangeAfterAShotPassesTheTurn ()
	{
		// Once a shot has been taken, closing the formation menu hands the turn to the other side.
		StartMatch ();
		int side = SideToPlay ();
		Shoot (side);
		Run ("click Team_Btn", "click 1", "click 1");
		Assert.Equal (3 - side, SideToPlay ());
	}

	[Fact]
	public void ShotMovesThePieceAndTheTurnPassesAfterTimeNextTurn ()
	{
		// A shot with the waiting side's piece leaves it where it was. The mover's shot shifts its
		// piece by more than 0.5, and the turn passes only after 3 s in total.
		StartMatch ();
		int side = SideToPlay ();
		Vector3 locked = Piece (3 - side).transform.position, before = Piece (side).transform.position;
		Shoot (3 - side);
		Run ("wait 1");
		Assert.True (Piece (3 - side).transform.position == locked);
		Shoot (side);
		Run ("wait 1");
		Assert.True (Vector3.Distance (Piece (side).transform.position, before) > 0.5f);
		Assert.Equal (side, SideToPlay ());
		Run ("wait 2");
		Assert.Equal (3 - side, SideToPlay ());
	}

	[Fact]
	public void TurnClockDrainsGreenYellowRedThenPassesTheTurn ()
	{
		// Over the turn the bar is green at 3 s, yellow at 5 s and red at 7 s; at 10 s the turn
		// passes and the bar is hidden.
		StartMatch ();
		int side = SideToPlay ();
		UISprite bar = side == 1 ? gp.timePlayer1Bar : gp.timePlayer2Bar;
		Run ("wait 3");
		Assert.InRange (bar.fillAmount, 0.65f, 0.75f);
		Assert.Equal (Color.green, bar.color);
		Run ("wait 2");
		Assert.Equal (Color.yellow, bar.color);
		Run ("wait 2");
		Assert.Equal (Color.red, bar.color);
		Run ("wait 3");
		Assert.Equal (3 - side, SideToPlay ());
		Assert.False (bar.gameObject.activeSelf);
	}

	[Fact]
	public void BallInAGoalIsAFoulAfterOneShotAndAGoalAfterTwo ()
	{
		// After one shot the ball in Goal2 is a foul that resets the pieces and passes the turn.
		// After a shot by each side it is a goal for player 1, and side 2 kicks off after the
		// reset.
		StartMatch ();
		int side = SideToPlay ();
		Shoot (side);
		string foul = Run ("trigger ball Goal2", "show");
		Assert.Contains ("FoulEffect", foul);
		Assert.Contains ("foul 1", foul);
		Run ("wait 3");
		Assert.Equal (3 - side, SideToPlay ());
		Assert.True (At (gp.play.itemPlayer1, gp.align.align1, 0));

		Shoot (3 - side);
		Run ("wait 3.2");
		Shoot (side);
		string goal = Run ("trigger ball Goal2", "show");
		Assert.Contains ("GoalEffect", goal);
		Assert.Contains ("goal 1", goal);
		Assert.Equal ("1", gp.goalPlayer1Text.text);
		Run ("wait 5");
		Assert.Equal (2, SideToPlay ());
		Assert.True (At (gp.play.itemPlayer1, gp.align.align1, 0));
	}

	[Fact]
	public void GameOverShowsTheScoreAndItsButtonsLoadLevels ()
	{
		// PlayAgain reopens team selection with the score cleared; a second match then checks that
		// MainMenu loads level 1.
		string shown = PlayToGameOver ();
		Assert.Contains ("gameOverMenu", shown);
		Assert.Contains ("label numGoalOfPlayerText: 0-1", shown);
		Assert.Contains ("banner shown", shown);
		Assert.Contains ("shown: backGround_Black selectTeam1_Menu\n", Run ("click PlayAgain_Btn", "show"));
		Assert.Equal ("0", gp.goalPlayer2Text.text);
		PlayToGameOver ();
		Run ("click MainMenu_Btn");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void SettingsPauseAndSetMusicAndEffectVolumes ()
	{
		StartMatch ();
		int side = SideToPlay ();
		string shown = Run ("click Setting_Btn", "slide volumeBGM 0.3", "slide volumeEffect 0.5", "wait 11", "show");
		Assert.Contains ("shown: backGround_Black setting_Menu\n", shown);
		Assert.Contains ("banner shown", shown);
		Assert.Contains ("music bgmStart volume 0.3", shown);
		Assert.DoesNotContain ("piece", shown);
		shown = Run ("click X_Setting_Menu", "collide ball p11", "show");
		Assert.Contains ("shown: \n", shown);
		Assert.Contains ("banner hidden", shown);
		Assert.Contains ("trigger 0.5", shown);
		Assert.Contains ("piece", shown);
		Assert.Equal (side, SideToPlay ());
	}

	[Fact]
	public void QuitMenuFromBackOrEscape ()
	{
		// Both Back_Btn and escape open the quit menu; No closes it and Yes loads level 1.
		StartMatch ();
		Assert.Contains ("shown: backGround_Black quitMenu\n", Run ("click Back_Btn", "show"));
		Assert.Contains ("shown: \n", Run ("click No_Btn", "show"));
		Assert.Contains ("shown: backGround_Black quitMenu\n", Run ("key escape", "show"));
		Run ("click Yes_Btn");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MenuClosedAfterAShotHandsTheTurnOnOnce ()
	{
		// Closing a menu after a shot passes the turn; the pending 3 s pass does not hand it back
		// again.
		StartMatch ();
		int side = SideToPlay ();
		Shoot (side);
		Run ("key escape", "click No_Btn");
		Assert.Equal (3 - side, SideToPlay ());
		Run ("wait 3");
		Assert.Equal (3 - side, SideToPlay ());
	}

	[Fact]
	public void OnePlayerShootsARandomPieceOfSide2AtTheBall ()
	{
		// After side 1 shoots, side 2 highlights exactly one piece and moves it toward the ball,
		// then the turn returns to side 1.
		StartMatch ("OnePlayer_Btn");
		Shoot (1);
		Run ("wait 4.6");
		ItemPlayer[] side2 = gp.play.itemPlayer2.Select (p => p.GetComponent<ItemPlayer> ()).ToArray ();
		ItemPlayer chosen = Assert.Single (side2, p => p.select.activeSelf);
		Vector3 before = chosen.transform.position;
		Run ("wait 1.5");
		Assert.True (Vector3.Distance (chosen.transform.position, gp.ballAdmin.transform.position) < Vector3.Distance (before, gp.ballAdmin.transform.position));
		Run ("wait 3");
		Assert.Equal (1, SideToPlay ());
		// A menu opened and closed while the computer waits restarts its wait: one piece stays chosen.
		Shoot (1);
		// Opening and closing a menu during the computer's wait must not leave a second piece
		// chosen.
		Run ("wait 4", "click Setting_Btn", "click X_Setting_Menu", "wait 2.5");
		Assert.Single (side2, p => p.select.activeSelf);
	}

	[Fact]
	public void MusicStartsWithTheMatchAndTheBallPlaysTheTriggerSound ()
	{
		StartMatch ();
		Assert.Equal ("bgmStart", Audio.intance.bgmPlayer.clip.name);
		Assert.Contains ("sounds: trigger 1\n", Run ("show", "collide ball p21", "show"));
	}

	[Fact]
	public void PieceLeftInAGoalAreaIsMovedOutAtATurnChange ()
	{
		// A piece sent into its own side's goal area is pulled toward the ball's default spot
		// after the 10 s turn change; once it exits, it is no longer moved.
		StartMatch ();
		int side = SideToPlay ();
		ItemPlayer piece = Piece (side);
		Run ("trigger " + piece.name + " Goal" + side);
		Vector3 before = piece.transform.position;
		Run ("wait 10.2");
		Assert.True (Vector3.Distance (piece.transform.position, gp.posDefaultBallAdmin.position) < Vector3.Distance (before, gp.posDefaultBallAdmin.position));
		Run ("exit " + piece.name + " Goal" + side);
		Vector3 outside = piece.transform.position;
		Run ("wait 1");
		Assert.True (piece.transform.position == outside);
	}

	[Fact]
	public void FormationButtonGrowsOnceTheSlidingMenuPassesIt ()
	{
		// The button reaches scale 1.2 after the menu slides past it; held at the menu's mark, it
		// stays at 1.2 and grows no further.
		StartMatch ();
		Assert.DoesNotContain ("scale", Run ("show"));
		Assert.Contains ("button 1 scale 1.2", Run ("click Team_Btn", "wait 0.8", "show"));
		// Held at the menu's mark, a button grows once and stays grown.
		GameObject.Find ("1").transform.position = gp.selectTeam1_Menu.transform.position;
		Assert.Contains ("button 1 scale 1.2", Run ("wait 0.6", "show"));
	}

	[Fact]
	public void ViewportShowsTheRegionBetweenTheCorners ()
	{
		Host.Start ();
		// The host's camera corners give this viewport rectangle and size.
		Assert.Contains ("viewport Rect { x = 0.2, y = 0.25, width = 0.4, height = 0.5 } size 0.5", Run ("show"));
	}

	[Fact]
	public void TouchLabelTellsTheLastTouch ()
	{
		Host.Start ();
		// The label reports a new touch with its index, and a move reports the offset from the
		// last position, here (10, 10).
		Run ("touch began 120 340 2");
		Assert.Equal ("New touch detected at position (120.0, 340.0) , index 2", Object.FindObjectsOfType<UILabel> ().Single ().text);
		Run ("touch moved 130 350 2");
		Assert.Equal ("Touch index 2 has moved by (10.0, 10.0)", Object.FindObjectsOfType<UILabel> ().Single ().text);
	}
}
