/*
 * Invitation kinds: real-time is 0 and turn-based is 1.
 */
using UnityEngine;

public enum GP_InvitationType  {

	INVITATION_TYPE_REAL_TIME,
	INVITATION_TYPE_TURN_BASED
}
