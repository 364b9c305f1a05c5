using UnityEngine;

public class TutorialUpgrade : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Exists only on the first playthrough and starts invisible.
        if(!GameStats.firstPlaythrough)
        {
            Destroy(this.gameObject);
        }
        else
        {
            this.gameObject.GetComponent<CanvasGroup>().alpha = 0;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so the game is paused again each frame while the balance is 10 or
        // more.
        if(GameStats.coinBalance >=10 )
        {
            GameController.paused = true;
            this.gameObject.GetComponent<CanvasGroup>().alpha = 1;
        }
	}
}
