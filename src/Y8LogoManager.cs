/*
 * Holds an EventTrigger reference; enabling the component runs no code.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Y8LogoManager : MonoBehaviour {
    public EventTrigger y8Button;
    void OnEnable()
    {
    }
}
