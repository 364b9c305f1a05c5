using UnityEngine;

public class DownSizePopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Removes only this popup and resets no other state.
    /// </summary>
    public void closePopup()
    {
        Destroy(gameObject);
    }
}
