/*
 * Game request kinds start at 1 (gift 1, wish 2), so zero matches none.
 */
using UnityEngine;

public enum GPGameRequestType {

	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
