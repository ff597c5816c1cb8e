/*
 * Names the two camera capture kinds: a thumbnail or a full-size photo.
 */
using UnityEngine;

public enum AN_CameraCaptureType  {
	
	Thumbnail, FullSizePhoto
}
