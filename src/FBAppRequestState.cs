/*
 * Request state codes: pending is 0 and deleted is 1.
 */
using UnityEngine;

public enum FBAppRequestState {
	Pending   = 0,
	Deleted  = 1
}
