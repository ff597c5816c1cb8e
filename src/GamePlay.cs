/*
 * Runs one match: picks who starts, places both sides' five pieces from a chosen formation, times
 * each turn, passes the turn, counts goals and opens the pause, quit and game-over overlays.
 * Update drives the per-frame work: it glides pieces home via OriginalLocation while resetPosition
 * is set, and it advances the turn clock via TimeBar while startRunTime is set. When the clock
 * runs out, TakeTurn calls SelectTeam, which decides the next player, and then ChangView, which
 * enables that side's pieces and restarts the clock through OnOffTimeBar. The menu buttons pause
 * play by clearing startRunTime and raising isTeam, isSetting or isBack, and those flags change
 * how SelectTeam passes the turn on resume. GoalPlay counts goals and starts the GameOver
 * coroutine when either side reaches gc.maxGoal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it points at whichever GamePlay ran Start most recently.
	/// </summary>
	public static GamePlay intance;
	public GameObject ballAdmin;
	public Transform posDefaultBallAdmin;
	public Play play;
	public Align align;
	public UISprite flag1, flag2;
	public UISlider volumeEffect, volumeBGM;
	/// <summary>
	/// isTeam starts true, so Escape, Setting_Btn and Back_Btn do nothing until OnOffTimeBar clears
	/// it after the formation menus close.
	/// </summary>
	internal bool isTeam = true, isGamePlay, outPlayerGoal;
	[HideInInspector] public AnimatorDefault anim;
	public enum Category{
		OnePlayer, TwoPlayer
	}

	public GameObject allBall, team_BtnObj, selectTeam1_Menu, selectTeam2_Menu, setting_Menu, quitMenu, backGround_Black, gameOverMenu;
	public UILabel numGoalOfPlayerText;
	public UISprite flagOfOneTeam, flagOfTwoTeam;
	public Category types = Category.TwoPlayer;
	/// <summary>
	/// These flags gate the buttons and Escape against each other, so only one overlay can be open
	/// at a time; isOneGoal marks the pause right after a goal.
	/// </summary>
	internal bool isGameOver, isSetting, isBack, isOneGoal;
	/// <summary>
	/// teamSquadSelected says which side's formation pick comes next (1, then 2); teamGoal is read
	/// by SelectTeam after a goal to choose who kicks off.
	/// </summary>
	internal int teamSquadSelected = 1, teamGoal; //1 or 2
	int goalOfPlayer1, goalOfPlayer2;
	public UILabel goalPlayer1Text, goalPlayer2Text;
	/// <summary>
	/// While resetPosition is true, Update calls OriginalLocation every frame; OriginalLocation
	/// clears it once every piece and the ball have arrived.
	/// </summary>
	internal bool resetPosition, allWereOnLocation;
	int oneTeamSquad, twoTeamSquad;
	/// <summary>
	/// turnOfPlayer is 1 or 2; totalTee is set back to 0 when a reposition completes.
	/// </summary>
	internal int turnOfPlayer, totalTee;
	public UISprite timePlayer1Bar, timePlayer2Bar;
	/// <summary>
	/// Seconds elapsed in the current turn, accumulated by TimeBar and zeroed whenever a new turn
	/// starts with the clock stopped.
	/// </summary>
	internal float timePlayStartTurn;
	internal bool startRunTime;
	[HideInInspector] public Audio audioScript;
	GameController gc;
	void Start () {
		intance = this;
		gc = gameObject.GetComponent<GameController>();
		anim = gameObject.GetComponent<AnimatorDefault>();
		if (types == Category.TwoPlayer){
			// Random.Range with int arguments excludes the upper bound, so this yields 1 or 2.
			turnOfPlayer = Random.Range(1, 3);
			if (turnOfPlayer == 1){
				// The starting side gets its selection markers shown and isClock cleared;
				// ChangView later sets isClock true on the side not in turn.
				for (int i = 0; i < play.itemPlayer1.Length; i++){
					play.itemPlayer1[i].GetComponent<ItemPlayer>().select.SetActive(true);
					play.itemPlayer1[i].GetComponent<ItemPlayer>().isClock = false;
				}
			}
			if (turnOfPlayer == 2){
				for (int i = 0; i < play.itemPlayer1.Length; i++){
					play.itemPlayer2[i].GetComponent<ItemPlayer>().select.SetActive(true);
					play.itemPlayer2[i].GetComponent<ItemPlayer>().isClock = false;
				}
			}
		}else if(types == Category.OnePlayer){
			// In one-player mode the human always opens; player 2's moves come from
			// DelayMovePlayer2.
			turnOfPlayer = 1;
			for (int i = 0; i < play.itemPlayer1.Length; i++){
				play.itemPlayer1[i].GetComponent<ItemPlayer>().select.SetActive(true);
				play.itemPlayer1[i].GetComponent<ItemPlayer>().isClock = false;
			}
		}


		// Flags, bars and the dark background are set before any menu opens, and the bars stay
		// hidden until OnOffTimeBar shows one.
		DefaultUI();
	}

	void DefaultUI () {
		// The flag sprites are read by name from the PlayerPrefs keys "Flag1" and "Flag2", each
		// for the scoreboard and the side banner.
		flag1.spriteName = PlayerPrefs.GetString("Flag1");
		flagOfOneTeam.spriteName = PlayerPrefs.GetString("Flag1");
		flag2.spriteName = PlayerPrefs.GetString("Flag2");

		flagOfTwoTeam.spriteName = PlayerPrefs.GetString("Flag2");
		timePlayer1Bar.gameObject.SetActive(false);
		timePlayer2Bar.gameObject.SetActive(false);
		// The dark background sits behind the formation menus that open first.
		backGround_Black.SetActive(true);
	}

	void Update () {
		// The reposition step runs before the clock step, so pieces keep gliding in the same
		// frames the clock counts.
		if(resetPosition){
			OriginalLocation(oneTeamSquad, twoTeamSquad);
		}

		if (startRunTime){
			TimeBar();
		}

		// Escape opens the quit menu only during live play; unlike Back_Btn it leaves allBall
		// visible and the goal and foul effects untouched.
		if (Input.GetKeyDown(KeyCode.Escape)){
			if(!isTeam && !isGameOver && !isSetting){
				isBack = true;

				startRunTime = false;
				backGround_Black.SetActive(true);
				quitMenu.SetActive(true);
			}
		}

		// The slider value is copied to the music volume every frame, so dragging the slider takes
		// effect at once.
		VolumeBGM();
	}

	void VolumeBGM () {
		Audio.intance.bgmPlayer.audio.volume = volumeBGM.value;
	}

	/// <summary>
	/// int.Parse throws FormatException on a non-numeric string. The first call sets side 1 and
	/// advances the counter; later calls overwrite side 2 until Team_Btn resets the counter. Only
	/// values 1 to 14 match a formation branch in TakeInitialSquad and OriginalLocation.
	/// </summary>
	internal void SelectAlign (string numTeam) {
		if (teamSquadSelected == 1){
			oneTeamSquad = int.Parse(numTeam);
			teamSquadSelected ++;
		}else{
			twoTeamSquad = int.Parse(numTeam);
		}
	}

	/// <summary>
	/// Each alignN array holds ten slots: indices 0 to 4 for side 1 and 5 to 9 for side 2, so every
	/// formation used needs at least ten entries. A squad value outside 1 to 14 matches no branch
	/// and leaves those pieces where they are.
	/// </summary>
	internal void TakeInitialSquad () {
		ballAdmin.transform.position = posDefaultBallAdmin.position;
		for (int i = 0; i < 10; i++){
			if (i < 5){

				if (oneTeamSquad == 1){
					play.itemPlayer1[i].transform.position = align.align1[i].position;
				}

				if (oneTeamSquad == 2){
					play.itemPlayer1[i].transform.position = align.align2[i].position;
				}

				if (oneTeamSquad == 3){
					play.itemPlayer1[i].transform.position = align.align3[i].position;
				}

				if (oneTeamSquad == 4){
					play.itemPlayer1[i].transform.position = align.align4[i].position;
				}

				if (oneTeamSquad == 5){
					play.itemPlayer1[i].transform.position = align.align5[i].position;
				}

				if (oneTeamSquad == 6){
					play.itemPlayer1[i].transform.position = align.align6[i].position;
				}

				if (oneTeamSquad == 7){
					play.itemPlayer1[i].transform.position = align.align7[i].position;
				}

				if (oneTeamSquad == 8){
					play.itemPlayer1[i].transform.position = align.align8[i].position;
				}

				if (oneTeamSquad == 9){
					play.itemPlayer1[i].transform.position = align.align9[i].position;
				}

				if (oneTeamSquad == 10){
					play.itemPlayer1[i].transform.position = align.align10[i].position;
				}

				if (oneTeamSquad == 11){
					play.itemPlayer1[i].transform.position = align.align11[i].position;
				}

				if (oneTeamSquad == 12){
					play.itemPlayer1[i].transform.position = align.align12[i].position;
				}

				if (oneTeamSquad == 13){
					play.itemPlayer1[i].transform.position = align.align13[i].position;
				}

				if (oneTeamSquad == 14){
					play.itemPlayer1[i].transform.position = align.align14[i].position;
				}

			}else{

				// Side 2 uses slots 5 to 9 of its own formation, shifted back by 5 into its piece
				// array; for example, i = 7 with twoTeamSquad = 3 moves itemPlayer2[2] to
				// align3[7].
				if (twoTeamSquad == 1){
					play.itemPlayer2[i - 5].transform.position = align.align1[i].position;
				}

				if (twoTeamSquad == 2){
					play.itemPlayer2[i - 5].transform.position = align.align2[i].position;
				}
				
				if (twoTeamSquad == 3){
					play.itemPlayer2[i - 5].transform.position = align.align3[i].position;
				}

				if (twoTeamSquad == 4){
					play.itemPlayer2[i - 5].transform.position = align.align4[i].position;
				}
				
				if (twoTeamSquad == 5){
					play.itemPlayer2[i - 5].transform.position = align.align5[i].position;
				}
				
				if (twoTeamSquad == 6){
					play.itemPlayer2[i - 5].transform.position = align.align6[i].position;
				}
				
				if (twoTeamSquad == 7){
					play.itemPlayer2[i - 5].transform.position = align.align7[i].position;
				}
				
				if (twoTeamSquad == 8){
					play.itemPlayer2[i - 5].transform.position = align.align8[i].position;
				}
				
				if (twoTeamSquad == 9){
					play.itemPlayer2[i - 5].transform.position = align.align9[i].position;
				}
				
				if (twoTeamSquad == 10){
					play.itemPlayer2[i - 5].transform.position = align.align10[i].position;
				}
				
				if (twoTeamSquad == 11){
					play.itemPlayer2[i - 5].transform.position = align.align11[i].position;
				}
				
				if (twoTeamSquad == 12){
					play.itemPlayer2[i - 5].transform.position = align.align12[i].position;
				}
				
				if (twoTeamSquad == 13){
					play.itemPlayer2[i - 5].transform.position = align.align13[i].position;
				}
				
				if (twoTeamSquad == 14){
					play.itemPlayer2[i - 5].transform.position = align.align14[i].position;
				}
			}
		}
	}

	/// <summary>
	/// Moves each piece one step per frame instead of snapping it. The step is gc.speedMove *
	/// Time.deltaTime, so a speedMove of 10 at 60 fps gives about 0.17 units per frame. Nothing
	/// moves once isGameOver is set.
	/// </summary>
	internal void OriginalLocation (int firstTeamSquad, int twoTeamSquad) {
		if(!isGameOver){
			
			float speed = gc.speedMove * Time.deltaTime;
			ballAdmin.transform.position = Vector3.MoveTowards(ballAdmin.transform.position, posDefaultBallAdmin.position, speed);
			// The index mapping is the same as in TakeInitialSquad: slots 0 to 4 for side 1 and
			// slots 5 to 9 for side 2.
			for (int i = 0; i < 10; i++){
				if (i < 5){

					if (firstTeamSquad == 1){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align1[i].position, speed);
					}
					
					if (firstTeamSquad == 2){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align2[i].position, speed);
					}

					if (firstTeamSquad == 3){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align3[i].position, speed);
					}

					if (firstTeamSquad == 4){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align4[i].position, speed);
					}
					
					if (firstTeamSquad == 5){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align5[i].position, speed);
					}
					
					if (firstTeamSquad == 6){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align6[i].position, speed);
					}
					
					if (firstTeamSquad == 7){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align7[i].position, speed);
					}
					
					if (firstTeamSquad == 8){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align8[i].position, speed);
					}
					
					if (firstTeamSquad == 9){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align9[i].position, speed);
					}
					
					if (firstTeamSquad == 10){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align10[i].position, speed);
					}
					
					if (firstTeamSquad == 11){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align11[i].position, speed);
					}
					
					if (firstTeamSquad == 12){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align12[i].position, speed);
					}
					
					if (firstTeamSquad == 13){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align13[i].position, speed);
					}
					
					if (firstTeamSquad == 14){
						play.itemPlayer1[i].transform.position = Vector3.MoveTowards(play.itemPlayer1[i].transform.position, align.align14[i].position, speed);
					}
					
				}else{
					
					if (twoTeamSquad == 1){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align1[i].position, speed);
					}
					
					if (twoTeamSquad == 2){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align2[i].position, speed);
					}
					
					if (twoTeamSquad == 3){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align3[i].position, speed);
					}
					
					if (twoTeamSquad == 4){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align4[i].position, speed);
					}
					
					if (twoTeamSquad == 5){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align5[i].position, speed);
					}
					
					if (twoTeamSquad == 6){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align6[i].position, speed);
					}
					
					if (twoTeamSquad == 7){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align7[i].position, speed);
					}
					
					if (twoTeamSquad == 8){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align8[i].position, speed);
					}
					
					if (twoTeamSquad == 9){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align9[i].position, speed);
					}
					
					if (twoTeamSquad == 10){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align10[i].position, speed);
					}
					
					if (twoTeamSquad == 11){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align11[i].position, speed);
					}
					
					if (twoTeamSquad == 12){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align12[i].position, speed);
					}
					
					if (twoTeamSquad == 13){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align13[i].position, speed);
					}
					
					if (twoTeamSquad == 14){
						play.itemPlayer2[i - 5].transform.position = Vector3.MoveTowards(play.itemPlayer2[i - 5].transform.position, align.align14[i].position, speed);
					}
				}
			}


			// MoveTowards returns the target exactly once it is within one step, so these
			// comparisons eventually all pass. Any single piece still travelling keeps the flag
			// false.
			allWereOnLocation = true;
			if (ballAdmin.transform.position != posDefaultBallAdmin.position){
				allWereOnLocation = false;
			}
			// This check loop runs over piece indices 0 to 4, so side 2 is compared against slot i
			// + 5 rather than the i - 5 used above.
			for (int i = 0; i < 5; i++){
				if (firstTeamSquad == 1){
					if (play.itemPlayer1[i].transform.position != align.align1[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 2){
					if (play.itemPlayer1[i].transform.position != align.align2[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 3){
					if (play.itemPlayer1[i].transform.position != align.align3[i].position){
						allWereOnLocation = false;
					}
				}

				if (firstTeamSquad == 4){
					if (play.itemPlayer1[i].transform.position != align.align4[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 5){
					if (play.itemPlayer1[i].transform.position != align.align5[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 6){
					if (play.itemPlayer1[i].transform.position != align.align6[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 7){
					if (play.itemPlayer1[i].transform.position != align.align7[i].position){
						allWereOnLocation = false;
					}
				}

				if (firstTeamSquad == 8){
					if (play.itemPlayer1[i].transform.position != align.align8[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 9){
					if (play.itemPlayer1[i].transform.position != align.align9[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 10){
					if (play.itemPlayer1[i].transform.position != align.align10[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 11){
					if (play.itemPlayer1[i].transform.position != align.align11[i].position){
						allWereOnLocation = false;
					}
				}

				if (firstTeamSquad == 12){
					if (play.itemPlayer1[i].transform.position != align.align12[i].position){
						allWereOnLocation = false;
					}
				}
				if (firstTeamSquad == 13){
					if (play.itemPlayer1[i].transform.position != align.align13[i].position){
						allWereOnLocation = false;
					}
				}

				if (firstTeamSquad == 14){
					if (play.itemPlayer1[i].transform.position != align.align14[i].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 1){
					if (play.itemPlayer2[i].transform.position != align.align1[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 2){
					if (play.itemPlayer2[i].transform.position != align.align2[i + 5].position){
						allWereOnLocation = false;
					}
				}
				if (twoTeamSquad == 3){
					if (play.itemPlayer2[i].transform.position != align.align3[i + 5].position){
						allWereOnLocation = false;
					}
				}
				
				if (twoTeamSquad == 4){
					if (play.itemPlayer2[i].transform.position != align.align4[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 5){
					if (play.itemPlayer2[i].transform.position != align.align5[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 6){
					if (play.itemPlayer2[i].transform.position != align.align6[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 7){
					if (play.itemPlayer2[i].transform.position != align.align7[i + 5].position){
						allWereOnLocation = false;
					}
				}
				
				if (twoTeamSquad == 8){
					if (play.itemPlayer2[i].transform.position != align.align8[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 9){
					if (play.itemPlayer2[i].transform.position != align.align9[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 10){
					if (play.itemPlayer2[i].transform.position != align.align10[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 11){
					if (play.itemPlayer2[i].transform.position != align.align11[i + 5].position){
						allWereOnLocation = false;
					}
				}
				
				if (twoTeamSquad == 12){
					if (play.itemPlayer2[i].transform.position != align.align12[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 13){
					if (play.itemPlayer2[i].transform.position != align.align13[i + 5].position){
						allWereOnLocation = false;
					}
				}

				if (twoTeamSquad == 14){
					if (play.itemPlayer2[i].transform.position != align.align14[i + 5].position){
						allWereOnLocation = false;
					}
				}
			}
			// Only when everything has arrived are the colliders made solid again, the ball's drag
			// set back to 1.75 and resetPosition cleared, which stops Update from calling this
			// method.
			if (allWereOnLocation){
				for (int i = 0; i < 5; i++){
					play.itemPlayer1[i].rigidbody2D.collider2D.isTrigger = false;
					play.itemPlayer2[i].rigidbody2D.collider2D.isTrigger = false;
				}
				totalTee = 0;

				ballAdmin.rigidbody2D.drag = 1.75f;
				resetPosition = false;
			}
		}
	}

	/// <summary>
	/// Sets isClock on all ten pieces at once; TakeTurn and the one-player computer turn rely on
	/// this.
	/// </summary>
	internal void IsClock(){
		for (int i = 0; i < 5; i++){
			play.itemPlayer1[i].GetComponent<ItemPlayer>().isClock = true;
			play.itemPlayer2[i].GetComponent<ItemPlayer>().isClock = true;
		}
	}

	/// <summary>
	/// Decides who plays next. After a goal, the side given by teamGoal takes the turn, after a 1.5
	/// s delay. When resuming from a menu (isTeam, isSetting or isBack still set), the turn passes
	/// only if the current side already dragged a piece (isDraw); otherwise it stays and the clock
	/// keeps its elapsed time. In normal play the turn simply alternates.
	/// </summary>
	internal void SelectTeam () {
		if(!isGameOver){
			// The goal effects are hidden here, and DelayChangView enables the side, instead of
			// ChangView running at once.
			if (isOneGoal){
				if (teamGoal == 1){
					turnOfPlayer = 1;
				}else{
					turnOfPlayer = 2;
				}
				isOneGoal = false;
				anim.goal.GoalEffect.SetActive(false);
				anim.foul.foulEffect.SetActive(false);
				StartCoroutine("DelayChangView");
			}else{
				if(!isOneGoal){
					if (isTeam || isSetting || isBack){
						if(turnOfPlayer == 1){
							bool drag = false;
							for (int i = 0; i < play.itemPlayer1.Length; i++){
								if (play.itemPlayer1[i].GetComponent<ItemPlayer>().isDraw){
									drag = true;
									break;
								}
							}

							if (drag){
								if (turnOfPlayer == 1){
									turnOfPlayer = 2;
								}else{
									turnOfPlayer = 1;
								}
								timePlayStartTurn = 0;
							}else{
								// No piece was dragged, so the same player keeps the turn.
								turnOfPlayer = turnOfPlayer == 1 ? 1 : 2;
							}
						}else if (turnOfPlayer == 2){
							bool drag = false;
							for ( int i = 0; i < play.itemPlayer2.Length; i++){
								if (play.itemPlayer2[i].GetComponent<ItemPlayer>().isDraw){
									drag = true;
									break;
								}
							}
							
							if (drag){
								if (turnOfPlayer == 1){
									turnOfPlayer = 2;
								}else{
									turnOfPlayer = 1;
								}
								// Passing the turn during a resume zeroes the clock; staying with
								// the same player leaves it running from where it stopped.
								timePlayStartTurn = 0;
							}else{
								turnOfPlayer = turnOfPlayer == 1 ? 1 : 2;
							}
						}
					}else{
						// The ordinary path after a timeout or a finished move: 1 becomes 2 and 2
						// becomes 1.
						turnOfPlayer = turnOfPlayer == 1 ? 2 : 1;
					}
				}
				
				// isDraw is cleared so the next turn's drag check starts fresh, and pieces with a
				// positive isInGoal are flagged to have their goal position checked again.
				for (int i = 0; i < 5; i++){
					play.itemPlayer1[i].GetComponent<ItemPlayer>().isDraw = false;
					play.itemPlayer2[i].GetComponent<ItemPlayer>().isDraw = false;
					if (play.itemPlayer1[i].GetComponent<ItemPlayer>().isInGoal > 0){
						play.itemPlayer1[i].GetComponent<ItemPlayer>().startCheckInGoal = true;
					}
					if (play.itemPlayer2[i].GetComponent<ItemPlayer>().isInGoal > 0){
						play.itemPlayer2[i].GetComponent<ItemPlayer>().startCheckInGoal = true;
					}
				}
				
				ChangView();
			}
		}
	}

	/// <summary>
	/// Started by name so it runs 1.5 seconds after a goal; it then brings back the team button and
	/// hands control to the scoring side.
	/// </summary>
	IEnumerator DelayChangView () {
		yield return new WaitForSeconds(1.5f);
		team_BtnObj.SetActive(true);
		ChangView();
	}

	/// <summary>
	/// The side in turn gets its selection markers shown and isClock cleared, and the other side
	/// gets the opposite. In one-player mode, player 2's turn locks every piece and runs the
	/// computer move instead.
	/// </summary>
	internal void ChangView () {
		if (turnOfPlayer == 1){
			for (int i = 0; i < play.itemPlayer1.Length; i++){
				play.itemPlayer1[i].GetComponent<ItemPlayer>().select.SetActive(true);
				play.itemPlayer2[i].GetComponent<ItemPlayer>().select.SetActive(false);
				
				play.itemPlayer1[i].GetComponent<ItemPlayer>().isClock = false;
				play.itemPlayer2[i].GetComponent<ItemPlayer>().isClock = true;

				timePlayer1Bar.gameObject.SetActive(true);
				timePlayer2Bar.gameObject.SetActive(false);
			}
		}else if (turnOfPlayer == 2){
			if (types == Category.TwoPlayer){
				for (int i = 0; i < play.itemPlayer2.Length; i++){
					play.itemPlayer1[i].GetComponent<ItemPlayer>().select.SetActive(false);
					play.itemPlayer2[i].GetComponent<ItemPlayer>().select.SetActive(true);
					
					play.itemPlayer1[i].GetComponent<ItemPlayer>().isClock = true;
					play.itemPlayer2[i].GetComponent<ItemPlayer>().isClock = false;
					timePlayer1Bar.gameObject.SetActive(false);
					timePlayer2Bar.gameObject.SetActive(true);
				}
			}else if(types == Category.OnePlayer){
				IsClock();
				timePlayer1Bar.gameObject.SetActive(false);
				timePlayer2Bar.gameObject.SetActive(true);
				// The coroutine is stopped by name before it starts, so repeated ChangView calls
				// never leave two computer moves running.
				StopCoroutine("DelayMovePlayer2");
				StartCoroutine("DelayMovePlayer2");
			}
		}
		// The clock resets only if it was stopped. X_Setting_Menu and No_Btn set startRunTime true
		// before calling SelectTeam, so a player who stays in turn keeps the time already used.
		if(!startRunTime){
			timePlayStartTurn = 0;
		}
		// OnOffTimeBar shows the right bar and restarts the clock.
		OnOffTimeBar ();
	}

	/// <summary>
	/// Computer move for one-player mode. ran is 1 to 5 (the upper bound is exclusive), and piece
	/// ran - 1 is chosen; for example, ran = 3 picks itemPlayer2[2]. All of side 2 is highlighted
	/// for 1.5 s, then only the chosen piece for 1.5 s, then that piece is marked isDraw and its
	/// Move is called.
	/// </summary>
	IEnumerator DelayMovePlayer2 () {
		float timeDelay = 1.5f;
		int ran = Random.Range(1, 6);
		for (int i = 0; i < play.itemPlayer2.Length; i++){
			play.itemPlayer1[i].GetComponent<ItemPlayer>().select.SetActive(false);
			play.itemPlayer2[i].GetComponent<ItemPlayer>().select.SetActive(true);
		}
		yield return new WaitForSeconds (timeDelay);
		for(int i = 0; i < play.itemPlayer2.Length; i ++){
			if(i + 1 == ran){
				play.itemPlayer2[i].GetComponent<ItemPlayer>().select.SetActive(true);
			}else{
				play.itemPlayer2[i].GetComponent<ItemPlayer>().select.SetActive(false);
			}
		}
		yield return new WaitForSeconds (timeDelay);
		for(int i = 0; i < play.itemPlayer2.Length; i ++){
			if(i + 1 == ran){
				// Setting isDraw makes SelectTeam treat this turn as played if a menu opens
				// afterwards.
				play.itemPlayer2[i].GetComponent<ItemPlayer>().isDraw = true;
				play.itemPlayer2[i].GetComponent<ItemPlayer>().Move ();
			}
			play.itemPlayer2[i].GetComponent<ItemPlayer>().select.SetActive(false);
		}

	}

	/// <summary>
	/// playerWin 1 credits player 1, and any other value credits player 2. The score labels are
	/// null-checked because they may not be assigned. Each goal adds exactly one, so the equality
	/// test with gc.maxGoal is reached at the moment a side hits the target.
	/// </summary>
	internal void GoalPlay (int playerWin) {
		if (playerWin == 1){
			goalOfPlayer1 ++;
		}else{
			goalOfPlayer2 ++;
		}
		if(goalPlayer1Text != null){
			goalPlayer1Text.text = goalOfPlayer1+"";
		}
		if(goalPlayer2Text != null){
			goalPlayer2Text.text = goalOfPlayer2+"";
		}
		if(goalOfPlayer1 == gc.maxGoal || goalOfPlayer2 == gc.maxGoal){
			StartCoroutine("GameOver");
		}
	}

	/// <summary>
	/// Closes a formation menu and keeps formation 1 for that side. On the first menu it slides in
	/// side 2's menu. On the second, the very first time (isGamePlay false) it also places the
	/// pieces via TakeInitialSquad; afterwards it only resumes play and leaves the pieces where
	/// they are.
	/// </summary>
	public void X_Btn () {
		if (selectTeam1_Menu != null && selectTeam2_Menu != null){
			if (!isGamePlay){
				if (teamSquadSelected == 1){
					oneTeamSquad = 1;
					teamSquadSelected = 2;
					selectTeam1_Menu.SetActive(false);
					selectTeam2_Menu.GetComponent<TweenPosition>().ResetToBeginning();
					selectTeam2_Menu.SetActive(true);
					selectTeam2_Menu.GetComponent<TweenPosition>().Play(true);
				}else{
					twoTeamSquad = 1;
					allBall.SetActive(true);
					selectTeam2_Menu.SetActive(false);
					backGround_Black.SetActive(false);
					team_BtnObj.SetActive(true);
					// OnOffTimeBar clears isTeam and starts the clock, so the match becomes live
					// from this point.
					OnOffTimeBar ();
					isGamePlay = true;
					TakeInitialSquad ();
				}
			}else{
				if (teamSquadSelected == 1){
					oneTeamSquad = 1;
					teamSquadSelected = 2;
					selectTeam1_Menu.SetActive(false);
					selectTeam2_Menu.GetComponent<TweenPosition>().ResetToBeginning();
					selectTeam2_Menu.SetActive(true);
					selectTeam2_Menu.GetComponent<TweenPosition>().Play(true);
				}else{
					twoTeamSquad = 1;
					allBall.SetActive(true);
					selectTeam2_Menu.SetActive(false);
					backGround_Black.SetActive(false);
					OnOffTimeBar ();
					team_BtnObj.SetActive(true);
				}
			}
		}else{
			// Nothing happens without both menu objects assigned; this only logs the message.
			Debug.Log ("Null Object Menu Select !");
		}
	}

	/// <summary>
	/// Blocked while a formation menu, the quit menu, the game-over screen or the post-goal pause
	/// is active. Clearing startRunTime freezes the clock without zeroing it, so the turn resumes
	/// with the same time left.
	/// </summary>
	public void Setting_Btn () {
		if (!isTeam && !isBack && !isGameOver && !isOneGoal){
			anim.goal.GoalEffect.SetActive(false);
			anim.foul.foulEffect.SetActive(false);
			AndroidAdMobBannerInterstitial2.intance.ShowBanner();
			isSetting = true;
			allBall.SetActive(false);
			startRunTime = false;
			backGround_Black.SetActive(true);
			setting_Menu.SetActive(true);
		}
	}

	/// <summary>
	/// Pauses the same way as Setting_Btn but opens the quit menu; isBack stays set until No_Btn
	/// runs, which blocks the other buttons and Escape meanwhile.
	/// </summary>
	public void Back_Btn () {
		if (!isTeam && !isGameOver && !isSetting && !isOneGoal){
			anim.goal.GoalEffect.SetActive(false);
			anim.foul.foulEffect.SetActive(false);
			isBack = true;
			allBall.SetActive(false);
			startRunTime = false;
			backGround_Black.SetActive(true);
			quitMenu.SetActive(true);
			AndroidAdMobBannerInterstitial2.intance.ShowBanner();
		}
	}

	/// <summary>
	/// Resets teamSquadSelected to 1 so the next formation pick is stored for side 1 first. Setting
	/// isTeam blocks Escape, Setting_Btn and Back_Btn until OnOffTimeBar clears it.
	/// </summary>
	public void Team_Btn () {
		if( !isGameOver && !isSetting && !isBack){
			isTeam = true;
			team_BtnObj.SetActive(false);
			teamSquadSelected = 1;
			startRunTime = false;
			allBall.SetActive(false);
			backGround_Black.SetActive(true);
			selectTeam1_Menu.GetComponent<TweenPosition>().ResetToBeginning();
			selectTeam1_Menu.SetActive(true);
			selectTeam1_Menu.GetComponent<TweenPosition>().Play(true);
		}
	}

	/// <summary>
	/// Reloads the current scene, which rebuilds every object and runs Start again, so scores and
	/// flags begin afresh.
	/// </summary>
	public void PlayAgain_Btn () {
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Loads the scene at build index 1; Yes_Btn does the same.
	/// </summary>
	public void MainMenu_Btn () {
		Application.LoadLevel(1);
	}

	/// <summary>
	/// The order matters: startRunTime is set before SelectTeam so ChangView keeps the elapsed
	/// time, and isSetting is cleared only afterwards so SelectTeam still sees the pause and passes
	/// the turn only if the current side already moved.
	/// </summary>
	public void X_Setting_Menu () {
		backGround_Black.SetActive(false);
		setting_Menu.SetActive(false);
		allBall.SetActive(true);
		startRunTime = true;
		SelectTeam();
		isSetting = false;
		AndroidAdMobBannerInterstitial2.intance.LoadBanner();
	}

	public void Yes_Btn () {
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Same resume order as X_Setting_Menu, with isBack still set while SelectTeam runs.
	/// </summary>
	public void No_Btn () {
		backGround_Black.SetActive(false);
		quitMenu.SetActive(false);
		allBall.SetActive(true);
		startRunTime = true;
		SelectTeam();
		isBack = false;
		AndroidAdMobBannerInterstitial2.intance.LoadBanner();
	}

	/// <summary>
	/// Shows player 1's bar for turn 1 and player 2's bar for any other value, then marks the match
	/// as live by clearing isOneGoal and isTeam and starting the clock.
	/// </summary>
	internal void OnOffTimeBar () {
		if (turnOfPlayer == 1){
			timePlayer1Bar.gameObject.SetActive(true);
			timePlayer2Bar.gameObject.SetActive(false);
		}else{
			timePlayer1Bar.gameObject.SetActive(false);
			timePlayer2Bar.gameObject.SetActive(true);
		}


		isOneGoal = false;
		startRunTime = true;
		isTeam = false;
	}

	/// <summary>
	/// timeLeft is the fraction of the turn remaining. With timeOf1Turn = 10: after 4 s it is 0.6
	/// (yellow), after 7 s it is 0.3 (red), and above 0.65 it is green. Only the active bar's fill
	/// changes, but both bars take the colour. During the post-goal pause the time does not grow
	/// and both bars are hidden.
	/// </summary>
	public void TimeBar () {
		if(timePlayer1Bar != null && timePlayer2Bar != null){
			if(!isOneGoal){
				timePlayStartTurn += Time.deltaTime;
				
				float timeLeft = (gc.timeOf1Turn - timePlayStartTurn) / gc.timeOf1Turn;
				if (turnOfPlayer == 1){
					timePlayer1Bar.fillAmount = timeLeft;
				}else{
					timePlayer2Bar.fillAmount = timeLeft;
				}
				if (timeLeft > 0.65){
					timePlayer1Bar.color = Color.green;
					timePlayer2Bar.color = Color.green;
					
				}else if (timeLeft > 0.35){
					timePlayer1Bar.color = Color.yellow;
					timePlayer2Bar.color = Color.yellow;
				}else{
					timePlayer1Bar.color = Color.red;
					timePlayer2Bar.color = Color.red;
				}
				
				// The turn ends once elapsed time exceeds the limit, when timeLeft has just gone
				// below zero.
				if(timePlayStartTurn > gc.timeOf1Turn){
					TakeTurn (); 
					
				}
			}else{
				timePlayer1Bar.gameObject.SetActive(false);
				timePlayer2Bar.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Ends a turn that ran out of time. It locks all pieces, stops and zeroes the clock, and calls
	/// SetDefault on every piece before SelectTeam. Because startRunTime is false here, ChangView
	/// zeroes the timer again and OnOffTimeBar restarts it for the next player.
	/// </summary>
	internal void TakeTurn () {
		IsClock();
		timePlayStartTurn = 0;
		startRunTime = false;
		for (int i = 0; i < 5; i++){
			play.itemPlayer1[i].GetComponent<ItemPlayer>().SetDefault();
			play.itemPlayer2[i].GetComponent<ItemPlayer>().SetDefault();
		}
		SelectTeam();
	}

	/// <summary>
	/// isGameOver is set before the wait so repositioning, turn changes and the menu buttons stop
	/// at once. The wait is gc.timeNextTurn minus one second (3 gives 2 s). The score is then
	/// written as "goals1-goals2", for example "3-1".
	/// </summary>
	IEnumerator GameOver () {
		isGameOver = true;
		yield return new WaitForSeconds (gc.timeNextTurn - 1);
		AndroidAdMobBannerInterstitial2.intance.ShowBanner();
		allBall.SetActive(false);
		anim.goal.GoalEffect.SetActive(false);
		backGround_Black.SetActive(true);
		startRunTime = false;

		if(numGoalOfPlayerText != null){
			numGoalOfPlayerText.text = goalOfPlayer1+"-"+goalOfPlayer2;
		}

		gameOverMenu.GetComponent<TweenScale>().ResetToBeginning();
		gameOverMenu.SetActive(true);
		gameOverMenu.GetComponent<TweenScale>().Play(true);
	}
}
