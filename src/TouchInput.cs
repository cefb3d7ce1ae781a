/*
 * Turns the camera with a one-finger drag, but only on the object named TouchPanel, and clamps the
 * vertical angle per level scene. The component disables itself in Start, so MainMenu must enable
 * it through next(), resume(), close() or no() before dragging does anything.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour
{

    public Camera cam;
    private Quaternion rotate;
    private float rotationY;
    private float rotationX;

    // Use this for initialization
    void Start()
    {

        GetComponent<TouchInput>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.name == "TouchPanel")
        {
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved)
                {
                    
                    // Each pixel of drag adds 0.7 degrees to the running total; a 100-pixel
                    // horizontal swipe adds 70 degrees of yaw, and yaw has no limit.
                    rotationX += touch.deltaPosition.x * 0.7f;
                    rotationY += touch.deltaPosition.y * 0.7f;
                    // The lower limit depends on the build index: scenes 5, 7 and 9 to 12 use
                    // -10.5, scenes 3, 6 and 8 use -15, and scene 4 uses -20. All of them cap at
                    // 65, and any other scene is not clamped.
                    if (Application.loadedLevel.Equals(7) || Application.loadedLevel.Equals(9) || Application.loadedLevel.Equals(10) || Application.loadedLevel.Equals(11) || Application.loadedLevel.Equals(12) || Application.loadedLevel.Equals(5)) 
                    {
                        rotationY = Mathf.Clamp(rotationY, -10.5f, 65.0f);
                    }
                    if (Application.loadedLevel.Equals(3) || Application.loadedLevel.Equals(6) || Application.loadedLevel.Equals(8))
                    {
                        rotationY = Mathf.Clamp(rotationY, -15.0f, 65.0f);
                    }
                    if (Application.loadedLevel.Equals(4))
                    {
                        rotationY = Mathf.Clamp(rotationY, -20.0f, 65.0f);
                    }
                    // A positive X Euler angle tilts the camera down, so the pitch is negated to
                    // make an upward drag look up.
                    cam.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0.0f);
                }
            }
        }
    }
}
