/*
 * Banner size codes start at 1, so a default zero matches no member.
 */
using UnityEngine;

public enum GADBannerSize {
	
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5,
}
