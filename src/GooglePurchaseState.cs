/*
 * Purchase states are numbered 0 to 2, so a default value reads as PURCHASED.
 */
using UnityEngine;

public enum GooglePurchaseState {

	PURCHASED,
	CANCELED,
	REFUNDED
}
