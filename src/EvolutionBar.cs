/*
 * Shows the toad icon for the current world, capping the index at 9 so world 12 uses
 * toadImages[9], and tints it black when GameStats.maxWorld is not above the current world.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvolutionBar : MonoBehaviour {


    public RawImage toadOnBar;
    public Texture[] toadImages;

	// Use this for initialization
	void Start () {

        UpdateToadIcon();
	}

    public void UpdateToadIcon() { 
        if(GameController.world < 10)
        {
            toadOnBar.texture = toadImages[GameController.world];
        }
        else
        {
            toadOnBar.texture = toadImages[9];

        }
        if(GameStats.maxWorld <= GameController.world)
        {
            toadOnBar.color = Color.black;
        }

    }
	
	// Update is called once per frame
	void Update () {
	}

    public void ResizeBar()
    {
    }
}
