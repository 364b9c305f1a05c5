/*
 * Chooses, once per run, whether the menu buttons or the server popup show first, based on
 * CheckDomain.localServer.
 */
using UnityEngine;

public class UIMainMenu : MonoBehaviour {
    public GameObject serverPopupMenu;
	public GameObject menuButtons;
	public GameObject moreGameButtons;


    public static bool doneOnce = false;
    void OnEnable()
    {
        // doneOnce is static, so later enables in the same run only hide the popup and leave the
        // buttons as they are.
        if(!doneOnce)
        {
            if (CheckDomain.localServer)
            {
                doneOnce = true;
                menuButtons.SetActive(true);
                serverPopupMenu.SetActive(false);
            }
            else
            {
				doneOnce = true;
				menuButtons.SetActive(false);
				serverPopupMenu.SetActive(true);
            }
        }
        else
        {
            serverPopupMenu.SetActive(false);
		}
		
    }
}
