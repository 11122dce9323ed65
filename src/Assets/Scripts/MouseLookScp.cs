/*
 * Rotates this transform from input. On mobile devices, it turns by a touch drag measured from
 * where the drag began. Elsewhere, it uses the "Mouse X" and "Mouse Y" axes, restricted by axes.
 * Pitch is clamped to [minimumY, maximumY] in both modes. globalClass is set in Start, which Unity
 * runs before the first Update.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLookScp : MonoBehaviour
{
	public enum RotationAxes {
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2,
	}
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	/// <summary>
	/// Pitch limits in degrees. WrapAngle also uses them to bring eulerAngles.x from the 0 to 360
	/// range into a signed angle.
	/// </summary>
	public float minimumY = -40F;
	public float maximumY = 40F;

	/// <summary>
	/// In mouse mode, rotationY accumulates pitch. In touch mode, rotationY and rotationX are
	/// rebuilt each frame from the angles saved at drag start.
	/// </summary>
	float rotationY = 0F;
    float rotationX = 0F;
    /// <summary>
    /// Starts at -1, so the first frame with touches never matches the current count.
    /// </summary>
    private int previousTouchedFingerCount = -1;
    private GlobalClass globalClass ;
    Vector3 startCameraAngles;

    private bool isAlreadyTouched;
    Vector2 startTouchPosition = new Vector2(0, 0);

    public void initDefaultValues() {
        rotationY = 0;
        rotationX = 0;
    }

    void Update ()
	{
	    if (globalClass.isMobileDevice())
	    {
	        int touchCount = Input.touchCount;
	        Vector2 deltaVectorForAndroidRotation = new Vector2(0,0);
	        if (touchCount > 0)
	        {
                
	            bool isScreenTouched = false;
	            for (int i = 0; i < touchCount; i++)
	            {
	                Touch t = Input.GetTouch(i);
	                // Only touches right of the first quarter of the screen width steer, with
	                // integer division: on a 1024-wide screen, x must exceed 256.
	                if (t.position.x > Screen.width / 4)
	                {
	                    isScreenTouched = true;
                        // The drag is restarted when a new touch begins or the finger count
                        // changes, so adding or lifting a finger does not make the view jump.
                        if (!isAlreadyTouched || touchCount != previousTouchedFingerCount)
	                    {
	                        startTouchPosition = t.position;
	                        deltaVectorForAndroidRotation = new Vector2(0, 0);
                        startCameraAngles = transform.eulerAngles;
                        isAlreadyTouched = true;
	                    }
	                    else
	                    {
                            // Pixel offset from the drag start, applied one degree per pixel, with
                            // no sensitivity factor.
                            deltaVectorForAndroidRotation = new Vector2(t.position.x - startTouchPosition.x, t.position.y - startTouchPosition.y);
	                    }
	                }
	            }
	            if (isScreenTouched)
	            {
                  // Example with the default limits: if the start pitch is 350, WrapAngle turns it
                  // into -10 (350 >= 320). A drag of dy = 20 then gives -30, and the clamp keeps
                  // it within [-40, 40]. Yaw is not clamped.
                  rotationX = startCameraAngles.y + deltaVectorForAndroidRotation.x;
                  rotationY = startCameraAngles.x;
                  WrapAngle(ref rotationY);
                  rotationY -= deltaVectorForAndroidRotation.y;
                  rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
	            }
	            else
	            {
	                isAlreadyTouched = false;
	            }
                // Applied on every frame that has touches, even when none are in the steering
                // area, using the last computed rotationX and rotationY.
                transform.localEulerAngles = new Vector3(rotationY, rotationX, 0);
	        }
	        else
	        {
	            isAlreadyTouched = false;
	        }
	        previousTouchedFingerCount = touchCount;
	    }
        else {
	        if (axes == RotationAxes.MouseXAndY) {
		        // This local rotationX hides the field of the same name. Yaw is taken from the
		        // current angle, so it is never clamped.
		        float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			
		        rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
		        rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
		        // Pitch is negated so that moving the mouse up tilts the view upward.
		        transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
	        }
	        else if (axes == RotationAxes.MouseX) {
		        transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
	        }
	        else {
		        rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
		        rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
		        transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
	        }
	    }

    }

    /// <summary>
    /// With minimumY -40 and maximumY 40, angles at or below -320 gain 360 and angles at or above
    /// 320 lose 360. For example, 350 becomes -10 and 10 is left unchanged.
    /// </summary>
    public void WrapAngle(ref float angle)
    {

        if (angle <= -360 - minimumY)
        {
            angle += 360;
        }
        if (angle >= 360 - maximumY)
        {
            angle -= 360;
        }
    }

    void Start (){
		globalClass = GlobalClass.instance;
	}
}
