/*
 * Clicking the background while the game is not paused breaks the combo:
 * GameController.comboAmount goes to 0 and the ComboCounter text is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class Background : MonoBehaviour {
    public Sprite[] backgrounds;
	
   
    public void OnMouseDown()
    {
        if (!GameController.paused)
        {
            print("clicked background");
            GameController.comboAmount = 0;
            GameObject.Find("ComboCounter").GetComponent<Text>().text = string.Empty;
        }
    }
}
