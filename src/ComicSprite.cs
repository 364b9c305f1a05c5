/*
 * Draws the comic page selected on its ComicScreen. Unlocked pages show their texture in white;
 * locked ones are tinted black and get a hint text naming the goal for that page's stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComicSprite: MonoBehaviour {

    public ComicScreen comicScreen;
   
    private RawImage myImage;
    public int myStage;

    // Use this for initialization
    void Start()
    {
        myImage = GetComponent<RawImage>();
        updateDisplay();
    }

    public void updateDisplay () {
        // Two pages per stage through integer division: pages 1 and 2 give stage 1, pages 3 and 4
        // give stage 2.
        myStage = (comicScreen.comicDisplaying-1)/2+1;
        print("updating comic display " + (comicScreen.comicDisplaying-1));
        if (!ComicScreen.comicsUnlocked[(comicScreen.comicDisplaying-1)])
        {
            print("this comic is locked");
            GetComponent<RawImage>().color = Color.black;
            print("Checking PlayerPrefs.GetIn(EatenInStage" + myStage + " = " + PlayerPrefs.GetInt("EatenInStage"+myStage));
            // Odd pages (even index) ask for eating; even pages ask for a combo. The integer
            // division inside Mathf.Ceil already rounds down, so page 3 gives 4/2 = 2, matching
            // myStage.
            if (((comicScreen.comicDisplaying-1) % 2 == 0))
            {
                GameObject.Find("LockedText").GetComponent<Text>().text = "Eat " + ComicScreen.eatIn1StageAmount + " things in stage " + Mathf.Ceil((comicScreen.comicDisplaying+1)/2)+" to unlock this page! Currently at: "+PlayerPrefs.GetInt("EatenInStage" + myStage);
            }
            else
            {
                GameObject.Find("LockedText").GetComponent<Text>().text = "Get a combo of " + ComicScreen.comboAmount + " in stage " + Mathf.Ceil((comicScreen.comicDisplaying+1)/2) + " to unlock this page!";
            }
            
         

        }
        else
        {
            print("this comic is unlocked");
            GetComponent<RawImage>().texture = comicScreen.comicSprites[comicScreen.comicDisplaying-1];
            GetComponent<RawImage>().color = Color.white;
            GameObject.Find("LockedText").GetComponent<Text>().text = string.Empty;
        }
    }
}
