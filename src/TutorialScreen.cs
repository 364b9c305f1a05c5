using UnityEngine;

public class TutorialScreen : MonoBehaviour {
    public TutorialScreen nextScreen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Spawns the next screen at the origin, or unpauses the game after the last one. Destroys
    /// itself in both cases.
    /// </summary>
    public void goNext()
    {
        if(nextScreen)
        {
			Instantiate(nextScreen,Vector3.zero,Quaternion.identity);
		}
        else
        {
            GameController.paused = false;
        }
        Destroy(this.gameObject);
    }
}
