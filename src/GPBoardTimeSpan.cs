/*
 * Board time spans declared in descending value order, from all time at 2 to today at 0.
 */
using UnityEngine;

public enum GPBoardTimeSpan {

	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
