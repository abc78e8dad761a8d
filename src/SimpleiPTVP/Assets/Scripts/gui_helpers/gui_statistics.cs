/*
 * On small screens, rescales the statistics view by orientation every frame, and the form is
 * doubled in both orientations.
 */
using UnityEngine;

public class gui_statistics : MonoBehaviour {

	public GameObject goVieport;
	public GameObject goContent;
	public GameObject goForm;

	// Use this for initialization
	void Start () {

	}
		
	// Update is called once per frame
	void Update () {

		if (globals.bGuiSmallScreen == false)
			return;

		// Portrait stretches the content 2.5 times in width and the viewport 2.5 times in height;
		// landscape-left resets both to 1.
		if (globals.Orientation == DeviceOrientation.Portrait) {
			goContent.transform.localScale = new Vector3 (2.5f,1f,0);
			goVieport.transform.localScale = new Vector3 (1f,2.5f,0);
			goForm.transform.localScale = new Vector3 (2f,2f,0);
		}
		if (globals.Orientation == DeviceOrientation.LandscapeLeft) {
			goContent.transform.localScale = new Vector3 (1,1,0);
			goVieport.transform.localScale = new Vector3 (1,1,0);
			goForm.transform.localScale = new Vector3 (2f,2f,0);
		}
	
	}
}
