/*
 * Scales the background to suit the orientation and screen-size flag read from globals, and does
 * the work only when the orientation differs from the last one handled.
 */
using UnityEngine;

public class gui_bg : MonoBehaviour {

	public GameObject goBg;

	// Use this for initialization
	void Start () {
	
	}


	/// <summary>
	/// Starts as DeviceOrientation.Unknown, so the first known orientation is applied; a change of
	/// the screen-size flag alone does not trigger a rescale.
	/// </summary>
	DeviceOrientation dePrev;

	// Update is called once per frame
	void Update () {

		if (dePrev == globals.Orientation)
			return;

		if (globals.bGuiSmallScreen == true) {
			if (globals.Orientation == DeviceOrientation.Portrait) {
				goBg.transform.localScale = new Vector3 (2.5f, 2.5f, 0);
			}
			if (globals.Orientation == DeviceOrientation.LandscapeLeft) {				
				goBg.transform.localScale = new Vector3 (1.5f, 1.5f, 0f);
			}
		} else {
			if (globals.Orientation == DeviceOrientation.Portrait) {
				goBg.transform.localScale = new Vector3 (2.5f, 2.5f, 0f);
			}
			if (globals.Orientation == DeviceOrientation.LandscapeLeft) {
				goBg.transform.localScale = new Vector3 (1.0f, 1.0f, 0f);
			}
		}

		dePrev = globals.Orientation;

	}
}
