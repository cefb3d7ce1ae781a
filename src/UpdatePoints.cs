using UnityEngine;
using UnityEngine.UI;

public class UpdatePoints : MonoBehaviour
{
    public Text updatePoints;
    void Update()
    {
        // Prefixing string.Empty turns the number into text.
        updatePoints.text = string.Empty + GameVariables.points;

    }
}
