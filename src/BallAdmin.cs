/*
 * Runs the ball's game logic against the shared GamePlay component, which it finds in Awake and
 * reads and writes throughout. Each frame the shadow is pinned to the ball's starting rotation.
 * Entering a Goal1 or Goal2 trigger counts as a goal or a foul, unless GamePlay is in setting,
 * team or back mode. Either way the players are reset, the team button is hidden, and two 1.5 s
 * coroutines then hide the effects, request a position reset and make the player colliders
 * triggers.
 */
using UnityEngine;
using System.Collections;

public class BallAdmin : MonoBehaviour 
{
	public GameObject shadow;
	/// <summary>
	/// Captured once in Awake; it is written back to the shadow every frame so the shadow never
	/// turns with the ball.
	/// </summary>
	Quaternion rotation;

	GamePlay gp;

	void Awake()
	{
		rotation = transform.rotation;
		// Looked up once by object name; if no object called GameManager exists, this line throws
		// and gp stays unset.
		gp = GameObject.Find ("GameManager").GetComponent <GamePlay> ();
	}

	// Update is called once per frame
	void Update () 
	{
		FixRotationShadow ();
	}

	void FixRotationShadow()
	{
		shadow.transform.rotation = rotation;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// While any of these flags is set, goal triggers do nothing at all, not even the drag
		// change.
		if (gp.isSetting || gp.isTeam || gp.isBack)
			return;

		if (other.tag == "Goal1") 
		{
			// Drag 9 stops the ball quickly inside a goal; entering any other trigger sets drag
			// back to 2.
			gameObject.rigidbody2D.drag = 9;
			// With totalTee above 1 this is a goal: Goal1 passes 2 to GoalPlay but stores 1 in
			// teamGoal. Otherwise it is a foul, with no score and no isOneGoal.
			if (gp.totalTee > 1) {
				gp.IsClock();
				SetDefaultPlayer ();
				gp.isOneGoal = true;
				gp.team_BtnObj.SetActive (false);
				gp.GoalPlay (2);
				gp.teamGoal = 1;

				GoalEffct ();
				Audio.intance.PlayGoal ();
				// Both coroutines wait the same 1.5 s, so the goal or foul effect stays visible
				// until the reset is requested.
				StartCoroutine ("SetCollider");
				StartCoroutine ("DelayResetPoisition");
			} else {
				gp.IsClock();
				SetDefaultPlayer ();
				FoulEffect ();

				gp.team_BtnObj.SetActive (false);
				Audio.intance.PlayFoul ();
				StartCoroutine ("SetCollider");
				StartCoroutine ("DelayResetPoisition");
			}
		}
		else if (other.tag == "Goal2") 
		{
			gameObject.rigidbody2D.drag = 9;
			if (gp.totalTee > 1) {
				gp.IsClock();
				SetDefaultPlayer ();
				gp.isOneGoal = true;
				gp.team_BtnObj.SetActive (false);
				gp.GoalPlay (1);
				gp.teamGoal = 2;
				GoalEffct ();
				Audio.intance.PlayGoal ();
				StartCoroutine ("SetCollider");
				StartCoroutine ("DelayResetPoisition");
			} else {
				gp.IsClock();
				SetDefaultPlayer ();
				FoulEffect ();

				gp.team_BtnObj.SetActive (false);
				Audio.intance.PlayFoul ();
				StartCoroutine ("SetCollider");
				StartCoroutine ("DelayResetPoisition");
			}
		}
		else 
		{
			gameObject.rigidbody2D.drag = 2;
		}
	}

	IEnumerator DelayResetPoisition()
	{
		yield return new WaitForSeconds (1.5f);
		gp.anim.goal.GoalEffect.SetActive (false);
		gp.anim.foul.foulEffect.SetActive (false);
		// GamePlay carries out the actual repositioning when it sees this flag.
		gp.resetPosition = true;
	}

	IEnumerator SetCollider()
	{
		yield return new WaitForSeconds (1.5f);
		GameObject[] itemPlayer1 = GameObject.FindGameObjectsWithTag ("ItemPlayer1");
		GameObject[] itemPlayer2 = GameObject.FindGameObjectsWithTag ("ItemPlayer2");
		for(int i = 0; i < itemPlayer1.Length; i++)
		{
			// As triggers, the players no longer physically collide with the ball.
			itemPlayer1[i].rigidbody2D.collider2D.isTrigger = true;
			itemPlayer2[i].rigidbody2D.collider2D.isTrigger = true;
		}
	}

	void GoalEffct()
	{
		// Rewinding first makes the shadow tweens replay from their start on every goal.
		gp.anim.goal.shadowGoal1.GetComponent <TweenPosition>().ResetToBeginning();
		gp.anim.goal.shadowGoal2.GetComponent <TweenPosition>().ResetToBeginning();

		gp.anim.goal.GoalEffect.SetActive (true);
		gp.anim.goal.shadowGoal2.SetActive (true);
		gp.anim.goal.shadowGoal1.GetComponent <TweenPosition>().Play (true);
		gp.anim.goal.shadowGoal2.GetComponent <TweenPosition>().Play (true);
	}

	void FoulEffect()
	{
		gp.anim.foul.shadowFoul1.GetComponent <TweenPosition>().ResetToBeginning();
		gp.anim.foul.shadowFoul2.GetComponent <TweenPosition>().ResetToBeginning();

		gp.anim.foul.foulEffect.SetActive (true);
		gp.anim.foul.shadowFoul2.SetActive (true);
		gp.anim.foul.shadowFoul1.GetComponent <TweenPosition>().Play (true);
		gp.anim.foul.shadowFoul2.GetComponent <TweenPosition>().Play (true);
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// Plays on every physical contact, whatever the game state.
		Audio.intance.PlayTrigger ();
	}

	void SetDefaultPlayer()
	{
		GameObject[] itemPlayer1 = GameObject.FindGameObjectsWithTag ("ItemPlayer1");
		GameObject[] itemPlayer2 = GameObject.FindGameObjectsWithTag ("ItemPlayer2");
		
		for(int i = 0; i < itemPlayer1.Length; i++)
		{
			// Calls SetDefault on each tagged player of both sides.
			itemPlayer1[i].GetComponent <ItemPlayer>().SetDefault();
			itemPlayer2[i].GetComponent <ItemPlayer>().SetDefault();
		}
	}
}
