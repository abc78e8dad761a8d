/*
 * On small screens, rescales the main menu and sets its button spacing every frame: portrait gets
 * scale 3 with spacing 20, and landscape-left gets scale 2 with spacing 48.
 */
using UnityEngine;
using UnityEngine.UI;

public class gui_mainmenu : MonoBehaviour {

	public HorizontalLayoutGroup layout;

	// Use this for initialization
	void Start () {
		
	}
		
	// Update is called once per frame
	void Update () {
		
		if (globals.bGuiSmallScreen == false)
			return;

		if (globals.Orientation == DeviceOrientation.Portrait) {
			this.gameObject.transform.localScale = new Vector3 (3, 3, 0);
			layout.spacing = 20.0f;
		}
		if (globals.Orientation == DeviceOrientation.LandscapeLeft) {
			this.gameObject.transform.localScale = new Vector3 (2f, 2f, 0f);
			layout.spacing = 48f;
		}
	
	}
	
}
