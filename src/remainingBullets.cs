/*
 * Shows the shared bullet count, after a colon, in this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class remainingBullets : MonoBehaviour {

    void Update()
    {
        gameObject.GetComponent<Text>().text = ":  " + GameVariables.bullets;
    }
}
