/*
 * Shows a message by replacing its object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour {

    public void showNotification(string text)
    {
        GetComponent<Text>().text = text;
    }
}
