/*
 * Four app request action kinds, with Undefined last at value 3.
 */
using UnityEngine;

public enum FBAppRequestActionType  {

	Send,
	AskFor, 
	Turn,
	Undefined
}
