/*
 * Turns the camera, and an optional body, with the mouse. Mouse deltas are scaled, smoothed and
 * summed into an absolute pair of angles. Pitch is then applied to the camera and yaw to
 * characterBody, each on top of the rotation it had at start. While the static lockscreen is set
 * by other classes, look input is skipped and the cursor is shown.
 */
using UnityEngine;

public class KameraScript : MonoBehaviour {

   
    /// <summary>
    /// The full range in degrees for each axis; a value of 360 or more leaves that axis unclamped,
    /// so by default yaw is free and pitch is held to ±90.
    /// </summary>
    public Vector2 clampInDegrees = new Vector2(360, 180);
    public Vector2 sensitivity = new Vector2(2, 2);
    public Vector2 smoothing = new Vector2(3, 3);
    public Vector2 targetDirection;
    public Vector2 targetCharacterDirection;
    private Vector2 _mouseAbsolute;
    private Vector2 _smoothMouse;
    public static bool showCursor;
    public GameObject characterBody;
    /// <summary>
    /// Static and shared between classes; Start clears it.
    /// </summary>
    public static bool lockscreen;
    

	// Use this for initialization
	void Start () {
        lockscreen = false;
        targetDirection = transform.localRotation.eulerAngles;
      
        if (characterBody)
        {
            targetCharacterDirection = characterBody.transform.localRotation.eulerAngles;          
        }
    }
	
    
	void Update () {

        if (lockscreen == false)
        {
            showCursor = false;
            Cursor.visible = showCursor;

            var targetOrientation = Quaternion.Euler(targetDirection);
            var targetCharacterOrientation = Quaternion.Euler(targetCharacterDirection);

            var mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
            // The delta is multiplied by smoothing here and lerped by 1/smoothing below. With
            // sensitivity 2 and smoothing 3, a raw delta of 1 becomes 6; the first lerp from 0
            // gives 2, and later frames move closer to 6.
            mouseDelta = Vector2.Scale(mouseDelta, new Vector2(sensitivity.x * smoothing.x, sensitivity.y * smoothing.y));
            _smoothMouse.x = Mathf.Lerp(_smoothMouse.x, mouseDelta.x, 1f / smoothing.x);
            _smoothMouse.y = Mathf.Lerp(_smoothMouse.y, mouseDelta.y, 1f / smoothing.y);

            // Keeps the total turn, so after a lock the view picks up where it stopped.
            _mouseAbsolute += _smoothMouse;

            if (clampInDegrees.x < 360)
                _mouseAbsolute.x = Mathf.Clamp(_mouseAbsolute.x, -clampInDegrees.x * 0.5f, clampInDegrees.x * 0.5f);

            if (clampInDegrees.y < 360)
                _mouseAbsolute.y = Mathf.Clamp(_mouseAbsolute.y, -clampInDegrees.y * 0.5f, clampInDegrees.y * 0.5f);

            // Pitch is applied about the start orientation's right axis, negated so that moving
            // the mouse up looks up.
            var xRotation = Quaternion.AngleAxis(-_mouseAbsolute.y, targetOrientation * Vector3.right);
            transform.localRotation = xRotation;

            transform.localRotation *= targetOrientation;

            if (characterBody)
            {
                var yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, characterBody.transform.up);
                characterBody.transform.localRotation = yRotation;
                characterBody.transform.localRotation *= targetCharacterOrientation;
            }
            else
            {
                // Without a body, yaw is applied to the camera about world up, expressed in its
                // local space.
                var yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, transform.InverseTransformDirection(Vector3.up));
                transform.localRotation *= yRotation;
            }
        }
        if (lockscreen == true)
        {
            showCursor = true;
            Cursor.visible = showCursor;
            Debug.Log("Lockscreen");
        }

    }
}
