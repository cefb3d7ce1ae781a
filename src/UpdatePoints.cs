/*
 * Copies the shared points score into a UI text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePoints : MonoBehaviour
{
    public Text updatePoints;
    void Update()
    {
        updatePoints.text = GameVariables.points.ToString();

    }
}
