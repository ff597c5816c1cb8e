/*
 * In-app resolution codes: success is 0, then failure, invalid product and cancelled.
 */
using UnityEngine;

public enum GADInAppResolution {
	
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3,
}
