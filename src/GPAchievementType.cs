/*
 * Achievement types: standard is 0 and incremental is 1.
 */
using UnityEngine;

public enum GPAchievementType  {
	
	TYPE_STANDARD,
	TYPE_INCREMENTAL
	
}
