/*
 * Gender values; Unknown is 0, so a default value reads as Unknown.
 */
using UnityEngine;

public enum GoogleGender {

	Unknown, Male, Female
}
