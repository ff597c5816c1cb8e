/*
 * Four connection states numbered 0 to 3, with unconfigured first.
 */
using UnityEngine;

public enum GPConnectionState {

	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}
