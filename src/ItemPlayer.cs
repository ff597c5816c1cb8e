/*
 * A player piece that, while isClock is false, takes a touch beginning within maxStartCheckTouch
 * of it, and on that finger's release pushes itself away from the release point. Move applies the
 * shot, counts it in totalTee, calls IsClock, clears startRunTime and starts NextTurn. After
 * timeNextTurn seconds, NextTurn calls SelectTeam, but only if isDraw is still set. While
 * startCheckInGoal is set and isInGoal counts goal triggers around the piece, it walks towards the
 * kick-off spot.
 */
using UnityEngine;
using System.Collections;

public class ItemPlayer : MonoBehaviour {

	public GameObject select;
	internal bool isClock = true; // locked until GamePlay unlocks the side to play
	internal bool isDraw, startCheckInGoal;
	internal int isInGoal;
	int touchId = -1;
	Vector3 aim;

	void Update () {
		if (startCheckInGoal){
			if (isInGoal > 0){
				transform.position = Vector3.MoveTowards(transform.position, GamePlay.intance.posDefaultBallAdmin.position, GameController.intance.speedMove * Time.deltaTime);
			}else{
				startCheckInGoal = false;
			}
		}

		for (int i = 0; i < Input.touchCount; i++){
			Touch t = Input.GetTouch(i);
			Vector3 point = Camera.main.ScreenToWorldPoint(t.position);
			point.z = transform.position.z;
			// In this host, a maxStartCheckTouch of 0.5 units is 40 pixels around the piece.
			if (t.phase == TouchPhase.Began && !isClock && Vector3.Distance(point, transform.position) <= GameController.intance.maxStartCheckTouch){
				touchId = t.fingerId;
			}else if (t.phase == TouchPhase.Ended && t.fingerId == touchId){
				touchId = -1;
				float length = Vector3.Distance(transform.position, point);
				if (!isClock && length > 0){
					// Pulled back and let go: the piece flies away from the finger, with the drag's
					// length on the screen, in pixels, as power.
					Vector3 screen = Camera.main.WorldToScreenPoint(transform.position);
					screen.z = 0;
					// For example, take a piece at screen (500, 400) released at (580, 400), one
					// unit to its right: aim = (-1, 0) * Clamp(80, 50, 600) = (-80, 0).
					aim = (transform.position - point) / length * Mathf.Clamp(Vector3.Distance(screen, t.position), GameController.intance.minPower, GameController.intance.maxPower);
					isDraw = true;
					Move();
				}
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Goal1" || other.tag == "Goal2"){
			isInGoal ++;
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.tag == "Goal1" || other.tag == "Goal2"){
			isInGoal --;
		}
	}

	internal void Move () {
		// When nothing was aimed, as when Move is called from elsewhere, the piece shoots at the
		// ball with a random power between minPower and maxPower.
		if (aim == Vector3.zero){
			Vector3 toBall = GamePlay.intance.ballAdmin.transform.position - transform.position;
			aim = toBall / Vector3.Distance(toBall, Vector3.zero) * Random.Range(GameController.intance.minPower, GameController.intance.maxPower);
		}
		rigidbody2D.AddForce(aim);
		aim = Vector3.zero;
		GamePlay.intance.totalTee ++;
		GamePlay.intance.IsClock();
		GamePlay.intance.startRunTime = false;
		StartCoroutine("NextTurn");
	}

	IEnumerator NextTurn () {
		yield return new WaitForSeconds(GameController.intance.timeNextTurn);
		// Cleared meanwhile: a menu that closed has handed the turn on already.
		if (isDraw){
			GamePlay.intance.SelectTeam();
		}
	}

	internal void SetDefault () {
		touchId = -1;
	}
}
