/*
 * Nine screen anchors in row order: upper 0 to 2, middle 3 to 5, lower 6 to 8.
 */
using UnityEngine;

public enum ScreenPosition {

	UpperLeft,
	UpperMiddle,
	UpperRight,
	Left,
	Middle,
	Right,
	LowerLeft,
	LowerMiddle,
	LowerRight
}
