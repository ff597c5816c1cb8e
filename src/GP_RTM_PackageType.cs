using UnityEngine;

public enum GP_RTM_PackageType {
	/// <summary>
	/// Written as hex bytes. Only 0 and 1 are defined.
	/// </summary>
	RELIABLE = 0x00, //Reliable messages are resent until they are delivered successfully or the room is abandonded.
	UNRELIABLE = 0x01, //Unreliable messages are sent only once.
}
