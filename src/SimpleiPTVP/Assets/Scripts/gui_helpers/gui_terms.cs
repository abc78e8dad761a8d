using UnityEngine;

public class gui_terms : MonoBehaviour {

	public GameObject goTopL;
	public GameObject goTopP;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if (globals.Orientation == DeviceOrientation.Portrait) {
			goTopP.SetActive (true);
		} else {
			goTopP.SetActive (false);
		}

		if (globals.Orientation == DeviceOrientation.LandscapeLeft) {
			goTopL.SetActive (true);
		} else {			
			goTopL.SetActive (false);
		}

	}
}
