using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make is sync up with the specified source camera,
/// essentially mimicking it, but rendering into the current camera's viewport.
/// The source camera can be a perspective camera. However since NGUI's controls are orthographic,
/// only the center of the screen will be pixel-perfect.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Screen points are in pixels with y growing upward, so br.y is the bottom edge. At
			// 1000x800, tl (200,600) and br (600,200) give rect (0.2, 0.25, 0.4, 0.5).
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Scaling by the normalised height keeps world units per pixel equal to the source
			// camera's.
			float size = fullSize * rect.height;
			
			// Assigned only on change, since this also runs in the editor.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
