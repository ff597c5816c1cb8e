/*
 * Log levels run from verbose at 0 up to error at 3, so numeric comparison follows that order.
 */
using UnityEngine;

public enum GPLogLevel  {

	VERBOSE = 0, 
	INFO = 1, 
	WARNING = 2, 
	ERROR = 3
	
}
