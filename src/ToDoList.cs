using UnityEngine;

public class ToDoList : MonoBehaviour {

    public Sprite[] achievementIcons;
    public Sprite lockIcon;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void HideToDoList()
    {
        // Destroys the whole list, so showing it again needs a new instance.
        Destroy(this.gameObject);
    }
}
