/*
 * Toggles a scope view. zoom() flips the shared isZoom flag, then either hides the rifle and the
 * white and red objects, shows the zoom image and narrows the field of view to 20, or restores
 * them and sets it to 60.
 */
using UnityEngine;

public class ZoomView : MonoBehaviour
{
    public Camera cam;
    public GameObject rifle;
    public GameObject zoomImage;
    public GameObject white;
    public GameObject red;
    public void zoom()
    {
        // MainMenu and RestartGame clear isZoom when a level loads, so the next toggle always
        // zooms in.
        if (!GameVariables.isZoom)
        {
            GameVariables.isZoom = true;
        }
        else 
        {
            GameVariables.isZoom = false;
        }
        if (GameVariables.isZoom)
        {
            rifle.SetActive(false);
            zoomImage.SetActive(true);
            white.SetActive(false); 
            red.SetActive(false);
            cam.fieldOfView = 20;

        }
        else
        {
            rifle.SetActive(true);
            zoomImage.SetActive(false);
            white.SetActive(true); 
            red.SetActive(true);
            cam.fieldOfView = 60;
        }
    }
    
}
