/*
 * Dragging with the left mouse button changes two values. dx is clamped to 0..1 and blends this
 * object's and the camera's Euler rotations between their start and end settings. dy is clamped to
 * -1..1 and tilts the camera by up to verticalAngle degrees. The camera is moved onto this
 * object's first child, so nothing happens while there is no child.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{

	private Vector3 mouseOrigin;
	private bool isPanning;
	public GameObject camera;
	public float turnSpeed = 4.0f;
	public float panSpeed = 4.0f;
	public float dx= 1;
	private float dy;
	public float verticalAngle = 30;
	public Vector3 startRotation;
	public Vector3 endRotation;
	public Vector3 startCameraRotation;
	public Vector3 endCameraRotation;
	void Update ()
	{
		if (transform.childCount <= 0) {
			return;
		}
		Transform child = transform.GetChild(0);
		if (Input.GetMouseButtonDown (0)) {
			mouseOrigin = Input.mousePosition;
			isPanning = true; 
		}
		if (!Input.GetMouseButton (0)) {
			isPanning = false;
		}
		if (isPanning) {
			// Converts the pixel drag into viewport units. Because mouseOrigin is reset at the end
			// of each panning frame, diff is only this frame's movement.
			Vector3 diff= Camera.main.ScreenToViewportPoint (Input.mousePosition - mouseOrigin);
			dx += diff.x * panSpeed*0.8f;
			dy += diff.y * turnSpeed*0.8f;
			if (dx < 0)
				dx = 0;
			if (dx > 1)
				dx = 1;
			if (dy < -1 )
				dy =-1;
			if (dy > 1)
				dy = 1;
			Vector3 curRotation= endRotation- startRotation;
			curRotation.x *= dx;
			curRotation.y *= dx;
			curRotation.z *= dx;
			curRotation += startRotation;
			transform.localRotation = Quaternion.Euler(curRotation.x, curRotation.y, curRotation.z);
			camera.transform.position = child.position;
			curRotation= endCameraRotation- startCameraRotation;
			curRotation.x *= dx;
			curRotation.y *= dx;
			curRotation.z *= dx;
			curRotation+= startCameraRotation;
			Quaternion cameraRot = Quaternion.Euler (curRotation.x,
				          curRotation.y, curRotation.z);
			// For example, dy 0.5 with verticalAngle 30 adds a 15 degree pitch on top of the
			// blended rotation.
			Quaternion deviceRot = Quaternion.Euler (dy * verticalAngle, 0, 0);
			cameraRot *= deviceRot;
			camera.transform.localRotation = cameraRot;
			mouseOrigin = Input.mousePosition;
		}
	}
}
