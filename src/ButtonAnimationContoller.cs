/*
 * Relays button press and release to the Animator's Pressed and Release triggers; the Animator is
 * looked up each time the object is enabled.
 */
using UnityEngine;

public class ButtonAnimationContoller : MonoBehaviour {

    private Animator buttonAnimator;

    void OnEnable()
    {
        buttonAnimator = gameObject.GetComponent<Animator>();
    }

    public void OnButtonPressed()
    {
        buttonAnimator.SetTrigger("Pressed");
    }

    public void OnButtonRelease()
    {
        buttonAnimator.SetTrigger("Release");
    }
}
