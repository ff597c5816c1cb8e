/*
 * Groups the goal and foul effect objects, each with two shadow objects, for AnimatorDefault to
 * expose in the inspector.
 */
using UnityEngine;


[System.Serializable]
public class Goal {

	public GameObject GoalEffect;
	public GameObject shadowGoal1;
	public GameObject shadowGoal2;

}

[System.Serializable]
public class Foul{

	public GameObject foulEffect;
	public GameObject shadowFoul1;
	public GameObject shadowFoul2;
}

public class AnimatorDefault : MonoBehaviour {

	public Goal goal  ;
	public Foul foul;


}
