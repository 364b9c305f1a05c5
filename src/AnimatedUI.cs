/*
 * Gives a UI element an optional idle bob and an optional scale pulse. Both are stepped by fixed
 * amounts every frame around a base scale and position captured on the first Update. When pulsing
 * is off, an enlarged scale, such as the 1.2 set by getBig, eases back down to the base.
 */
using UnityEngine;

public class AnimatedUI : MonoBehaviour {

    public Vector3 startingScale;
    public bool alwaysAnimate; //will only animate if this is true
    private bool gettingBigger;
    public float shrinkingSpeed = 0.02f;
    public float growAmount =0.1f; 

    public bool alwaysMoving; //will only move up and down if this is true
    public Vector3 startingPosition;
    private bool goingUp;
    public float maxHeight = 0.05f;
    public float movementAmount = 0.001f;
    /// <summary>
    /// Guards the one-time capture in Update, so the base is whatever the transform holds on the
    /// first frame this component updates.
    /// </summary>
    private bool setStartingThing;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (!setStartingThing)
        {
            setStartingThing = true;
            startingScale = transform.localScale;
            startingPosition = transform.position;
        }
        if (alwaysMoving)
        {
            if (goingUp)
            {
                // Moves movementAmount per frame, not per second, so the bob speed follows the
                // frame rate; the direction flips once y passes the base plus or minus maxHeight.
                if (transform.position.y < startingPosition.y+maxHeight)
                {
                    transform.position += new Vector3(0, movementAmount, 0);
 

                }
                else
                {
                    goingUp = false;

                }
            }
            else
            {
                if (transform.position.y > startingPosition.y - maxHeight)
                {
                    transform.position -= new Vector3(0, movementAmount, 0);

                }
                else
                {
                    goingUp = true;

                }
            }
        }
        if (alwaysAnimate)
        {
            if (gettingBigger)
            {
                // Only the x scale is tested. Each frame adds a third of shrinkingSpeed, so with
                // the defaults, 0.02/3 ≈ 0.0067 per frame, going from the base to base + 0.1 takes
                // about 15 frames.
                if (transform.localScale.x < startingScale.x + growAmount)
                {
                    transform.localScale += new Vector3(shrinkingSpeed, shrinkingSpeed, shrinkingSpeed)/3;
                
                }
                else
                {
                    gettingBigger = false;

                }
            }
            else
            {
                if (transform.localScale.x > startingScale.x - growAmount)
                {
                    transform.localScale -= new Vector3(shrinkingSpeed, shrinkingSpeed, shrinkingSpeed) / 3;
                    
                }else
                {
                    gettingBigger = true;

                }
            }
        } else
        {
            // Shrinks at the full shrinkingSpeed: from 1.2 down to a base of 1 at 0.02 per frame
            // takes 10 frames, and any undershoot snaps back to the base.
            if (transform.localScale.x > startingScale.x)
            {
                transform.localScale -= new Vector3(shrinkingSpeed, shrinkingSpeed, shrinkingSpeed);
            }
            else if (transform.localScale.x < startingScale.x)
            {
                transform.localScale = startingScale;
            }
        }

         
	}

    public void getBig()
    {
        transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
    }
}
