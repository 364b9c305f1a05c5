/*
 * Fills one achievement row on Start. The title and description come from Achievements arrays at
 * myID, and the icon is the matching sprite from myToDoList when unlocked, otherwise the lock
 * icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToDoListItem : MonoBehaviour {

    public Image myIconSprite;
    public Transform myDescription;
    public Transform myText;
    public ToDoList myToDoList;
    public int myID;

	// Use this for initialization
	void Start () {
        myText.GetComponent<Text>().text = Achievements.achievementNames[myID];
        myDescription.GetComponent<Text>().text = Achievements.achievementDescriptions[myID];
	    // myID must be a valid index into all three Achievements arrays and achievementIcons.
	    if(Achievements.achievementsUnlocked[myID])
        {
            myIconSprite.sprite = myToDoList.achievementIcons[myID];
		}
        else
        {
            myIconSprite.sprite = myToDoList.lockIcon;
        }   
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
