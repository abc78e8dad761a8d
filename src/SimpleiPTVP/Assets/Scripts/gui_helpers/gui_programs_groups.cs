/*
 * On small screens, enlarges the twelve group labels and both tab labels every frame and moves the
 * groups and favourites toggles to fixed x positions. In landscape-left the whole tab bar is also
 * shifted.
 */
using UnityEngine;
using UnityEngine.UI;

public class gui_programs_groups : MonoBehaviour {

	public GameObject goViewPort;
	public GameObject goContentArea;
	public Text txtGroup1;
	public Text txtGroup2;
	public Text txtGroup3;
	public Text txtGroup4;
	public Text txtGroup5;
	public Text txtGroup6;
	public Text txtGroup7;
	public Text txtGroup8;
	public Text txtGroup9;
	public Text txtGroup10;
	public Text txtGroup11;
	public Text txtGroup12;
	public Text txtTabGroups;
	public Text txtTabFavourites;
	public Toggle tglTabGroups;
	public Toggle tglTabFavourites;
	public GameObject goTabs;

	// Use this for initialization
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {

		if (globals.bGuiSmallScreen == false)
			return;

		txtGroup1.fontSize = 35;
		txtGroup2.fontSize = 35;
		txtGroup3.fontSize = 35;
		txtGroup4.fontSize = 35;
		txtGroup5.fontSize = 35;
		txtGroup6.fontSize = 35;
		txtGroup7.fontSize = 35;
		txtGroup8.fontSize = 35;
		txtGroup9.fontSize = 35;
		txtGroup10.fontSize = 35;
		txtGroup11.fontSize = 35;
		txtGroup12.fontSize = 35;
		txtTabGroups.fontSize = 45;
		txtTabFavourites.fontSize = 45;

		// Each position is copied out, changed in x only and written back, so y and z keep their
		// editor values; the groups tab at -578 sits 178 units left of favourites at -400.
		Vector3 vI;
		vI = tglTabFavourites.transform.localPosition;
		vI.x = -400;
		tglTabFavourites.transform.localPosition = vI;
		vI = tglTabGroups.transform.localPosition;
		vI.x = -578;
		tglTabGroups.transform.localPosition = vI;

		// Only landscape-left moves the tab bar, to x 715; in portrait it keeps its position.
		if (globals.Orientation == DeviceOrientation.LandscapeLeft) {
			vI = goTabs.transform.localPosition;
			vI.x = 715;
			goTabs.transform.localPosition = vI;
		}

	}

}
