/*
 * Drives the main menu buttons: loading the game scene, showing or hiding the help panel, opening
 * a store page and quitting.
 */
using UnityEngine;

public class MainController : MonoBehaviour {
    public static MainController instance;
    public GameObject helpPanel;
	// Use this for initialization
    

        private void Awake()
    {
        // Set in Awake so other scripts can use it by their Start; a later instance overwrites
        // this one.
        instance = this;
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClickPlay()
    {
        Application.LoadLevel("MainLevel");
    }

    public void OnClickHelp()
    {
        // helpPanel must be assigned in the Inspector, or this throws.
        helpPanel.SetActive(true);
    }

    public void OnClickExitHelp()
    {
        helpPanel.SetActive(false);
    }

    public void OnClickMoreGame()
    {
        Application.OpenURL("https://play.google.com/store/search?q=BrariVel");
    }

    public void OnClickExit()
    {
        Application.Quit();
    }
}
