using UnityEngine;

public class ConfirmResetPopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void cancelReset(){
		SoundManager.buttonSndPlay ();
		Destroy (gameObject);
	}

	public void eraseData(){
		SoundManager.buttonSndPlay ();
		PlayerPrefs.DeleteAll ();//call delete all on player preferences
		// Runs after DeleteAll so the reset levels are not overwritten by old saved values; needs
		// an active object named UpgradeManager.
		GameObject.Find ("UpgradeManager").GetComponent<UpgradeManager> ().resetStats ();//reset the item levels
		Destroy (gameObject);
	}
}
