/*
 * Copies the small-screen check into the shared globals flag at start; the update, focus and pause
 * hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;


public class AppStatus : MonoBehaviour {


    void Start () {
        globals.bGuiSmallScreen = globals.isSmallScreen();
    }

	void Update () {
		
	}

    void OnApplicationFocus(bool hasFocus)
    {

    }

    void OnApplicationPause(bool pauseStatus)
    {

    }
}
