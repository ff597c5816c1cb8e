/*
 * Turn statuses 0 to 3: invited, my turn, their turn, complete.
 */
using UnityEngine;

public enum GP_TBM_MatchTurnStatus  {

	MATCH_TURN_STATUS_INVITED = 0, 
	MATCH_TURN_STATUS_MY_TURN = 1, 
	MATCH_TURN_STATUS_THEIR_TURN = 2, 
	MATCH_TURN_STATUS_COMPLETE = 3, 
}
