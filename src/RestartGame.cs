/*
 * Reloads the current scene after clearing the shared points and zoom flag.
 */
using UnityEngine;

public class RestartGame : MonoBehaviour
{

    public void restart()
    {
        GameVariables.points = 0;
        GameVariables.isZoom = false;
        Application.LoadLevel(Application.loadedLevel);
    }
}
