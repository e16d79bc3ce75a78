/*
 * Fits this camera's viewport to the on-screen rectangle spanned by two world-space markers as
 * seen by a source camera, and scales the orthographic size to match the rectangle's height.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour {

	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	void Start () {
		mCam = camera;
		if (sourceCamera == null) {
			sourceCamera = Camera.main;
		}
	}

	void LateUpdate () {
		if (topLeft == null || bottomRight == null) {
			return;
		}

		Vector3 topLeftScreen = sourceCamera.WorldToScreenPoint (topLeft.position);
		Vector3 bottomRightScreen = sourceCamera.WorldToScreenPoint (bottomRight.position);

		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		// For example, on a 1000x500 screen with topLeft at (100,400) and bottomRight at
		// (600,100), the rect is (0.1, 0.2, 0.5, 0.6).
		Rect viewRect = new Rect (topLeftScreen.x / screenWidth,
			bottomRightScreen.y / screenHeight,
			(bottomRightScreen.x - topLeftScreen.x) / screenWidth,
			(topLeftScreen.y - bottomRightScreen.y) / screenHeight);

		// With fullSize 1 and that rect, the size is 0.6.
		float size = fullSize * viewRect.height;

		// Both properties are assigned only when they change.
		if (viewRect != mCam.rect) {
			mCam.rect = viewRect;
		}
		if (mCam.orthographicSize != size) {
			mCam.orthographicSize = size;
		}
	}
}
