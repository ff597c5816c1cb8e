/*
 * Collection scope: global is 0 and friends is 1.
 */
using UnityEngine;

public enum GPCollectionType  {

	GLOBAL,
	FRIENDS
	
}
