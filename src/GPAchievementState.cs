/*
 * Three achievement states, numbered implicitly 0 to 2 with unlocked first.
 */
using UnityEngine;

public enum GPAchievementState {

	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
}
