using UnityEngine;

public class gui_topbar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
		
	// Update is called once per frame
	void Update () {
	
		if (globals.bGuiSmallScreen == false)
			return;


		if (globals.Orientation == DeviceOrientation.Portrait) {
			this.gameObject.transform.localScale = new Vector3 (3, 3, 0);
		}
		if (globals.Orientation == DeviceOrientation.LandscapeLeft) {
			this.gameObject.transform.localScale = new Vector3 (2f, 2f, 0f);
		}

	}
}
