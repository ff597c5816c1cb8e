/*
 * Holds tuning values for movement, turns, power and goals, reached through a static instance. It
 * also defines two Inspector-serializable groups: the players of each side, and fourteen arrays of
 * alignment transforms.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
	public static GameController intance;

	public float speedMove;
	public float timeOf1Turn;
	public float timeNextTurn;
	public float minPower;
	public float maxPower;
	public int maxGoal;
	public float maxStartCheckTouch;

	// Use this for initialization
	void Start () 
	{
		// Set in Start, so any script that reads intance in Awake, or in a Start that runs first,
		// gets null.
		intance = this;
	}
}

[System.Serializable]
public class Play
{
	public GameObject[] itemPlayer1;
	public GameObject[] itemPlayer2;
}

[System.Serializable]
public class Align
{
	public Transform[] align1;
	public Transform[] align2;
	public Transform[] align3;
	public Transform[] align4;
	public Transform[] align5;
	public Transform[] align6;
	public Transform[] align7;
	public Transform[] align8;
	public Transform[] align9;
	public Transform[] align10;
	public Transform[] align11;
	public Transform[] align12;
	public Transform[] align13;
	public Transform[] align14;
}
