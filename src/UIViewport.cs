using UnityEngine;

/// <summary>
/// It's common for 2D games to have a perspective camera somewhere in the scene, rendering out some 3D objects into their own sub-area.
/// For example fighting games usually have the characters rendered via a 3D camera, while the rest of the game is drawn using an orthographic camera.
/// In order for both of these to work together, the 3D camera must render itself inside a portion of the 2D camera.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1.0f;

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
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Viewport rect in 0..1 screen fractions. Y comes from the bottom-right corner because
			// screen y grows upward. On a 1000x500 screen, tl (100,400) and br (300,100) give
			// (0.1, 0.2, 0.2, 0.6).
			Rect rect = new Rect(tl.x / Screen.width, br.y/Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Ortho size scales with the viewport's height share, so a 0.6 rect gives 0.6 ×
			// fullSize.
			float size = fullSize * rect.height;
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
