/*
 * Pages through enemy sprites with wrap-around at both ends and refreshes the EnemyInfoSprite
 * object after each step. Closing the screen unpauses the game unless the run is lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyInfoScreen : MonoBehaviour {

    public Texture[] enemySprites;
    /// <summary>
    /// Static, so the chosen page survives closing and reopening the screen.
    /// </summary>
    public static int enemyDisplaying = 1;

    /// <summary>
    /// Shared static counts, one slot for each index from 0 to 40.
    /// </summary>
    public static  int[] eatenAmounts = new int[41];

	// Use this for initialization
	void Start () {
       

        print(eatenAmounts[0]);
    }
	
	// Update is called once per frame
	void Update () {
	
	}


    public void goLeft()
    {
        if (enemyDisplaying > 1)
        {
            enemyDisplaying--;


        }
        else
        {
            enemyDisplaying = enemySprites.Length;
        }
        updateDisplay();
    }

    public void goRight()
    {
        if (enemyDisplaying < enemySprites.Length)
        {
            enemyDisplaying++;


        }
        else
        {
            enemyDisplaying = 1;
        }
        updateDisplay();
    }
    public void destroyMenu()
    {
        SoundManager.buttonSndPlay();
        // A lost game stays paused.
        if (!GameController.lost)
        {

            GameController.paused = false;
        }
        Destroy(gameObject);
    }

    private void updateDisplay()
    {
        GameObject.Find("EnemyInfoSprite").GetComponent<EnemyInfoSprite>().updateDisplay();
    }

}
