/*
 * On Escape or A, steps back by scene index: from 1 to 0, and from any higher scene to 1. In scene
 * 0 it only closes the help panel if that panel is open.
 */
using UnityEngine;

public class EventClickBack : MonoBehaviour {
    private bool check = true;
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
	    if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.A))
        {
            if (Application.loadedLevel == 1)
            {
                Application.LoadLevel(0);
            }
            else if (Application.loadedLevel == 0)
            {
                if (MainController.instance.helpPanel.activeSelf)
                {
                    MainController.instance.helpPanel.SetActive(false);
                }
            }
            else if (Application.loadedLevel > 1)
            {
                Application.LoadLevel(1);
            }
            
        }
	}
}
