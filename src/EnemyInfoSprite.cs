/*
 * Shows on its RawImage the enemy texture picked by EnemyInfoScreen.enemyDisplaying, which counts
 * from 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyInfoSprite : MonoBehaviour {

    public EnemyInfoScreen enemyInfoScreen;

    void Start () {
        updateDisplay();
    }

    public void updateDisplay()
    {
        GetComponent<RawImage>().texture = enemyInfoScreen.enemySprites[EnemyInfoScreen.enemyDisplaying - 1];
    }
}
