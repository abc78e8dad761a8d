/*
 * Switches the program screen between portrait and landscape-left layouts on small screens. It
 * picks between the portrait and landscape group lists and tab bars, and it places the extra
 * content area by orientation and the favourites flag in globals. Objects are hidden either by
 * deactivating them or by scaling them to zero, which leaves them active.
 */
using UnityEngine;

public class gui_programsP : MonoBehaviour {

	public GameObject goGroupsP;
	public GameObject goGroupsL;
	public RectTransform rtGroupsL;
	public RectTransform rtGroupsP;
	public GameObject goViewPort;
	public GameObject goContent;
	private Vector3 orgPos;
	public GameObject goExContent;
	public RectTransform rtExContent;
	public RectTransform rtExArea;
	public GameObject goTabs;
	public GameObject goTabsSmallP;

	// Use this for initialization
	void Start () {
		orgPos = rtExArea.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {

		// Large screens use only the landscape set, so the portrait-only groups and tabs are
		// switched off and nothing else is changed.
		if (globals.bGuiSmallScreen == false) {
			goGroupsP.SetActive (false);
			goTabsSmallP.SetActive (false);			
			return;
		}

		goExContent.transform.localScale = new Vector3(1.8f,1.8f,0);
		rtExContent.sizeDelta = new Vector3 (-400.0f, 500.0f);

		if (globals.Orientation == DeviceOrientation.Portrait) {
			if (globals.bFavouritesView == true) {
				// Zero scale hides the portrait groups in favourites view while keeping them
				// active; the extra area then sits higher, at 1650 instead of 1000.
				goGroupsP.transform.localScale = new Vector3(0,0,0);
				rtExArea.sizeDelta = new Vector2 (-35, 0);
				rtExArea.transform.localPosition = new Vector3 (1038, 1650, 0);
			} else {
				goGroupsP.transform.localScale = new Vector3(1.8f, 1.8f, 1);
				rtExArea.sizeDelta = new Vector2 (-35, 0);
				rtExArea.transform.localPosition = new Vector3 (1038, 1000, 0);				
			}
			goGroupsL.transform.localScale = new Vector3(0,0,0);

			rtGroupsP.transform.localPosition = new Vector3 (480,1400, 0);
			goTabsSmallP.SetActive (true);
			goTabs.SetActive (false);
		}
		if (globals.Orientation == DeviceOrientation.LandscapeLeft) {
			goGroupsP.transform.localScale = new Vector3(0,0,0);
			goGroupsL.transform.localScale = new Vector3(1.5f,1,0);

			if (globals.bFavouritesView == true) {
				goContent.transform.localScale = new Vector3(1,1.5f,0);
			} else {
				goContent.transform.localScale = new Vector3(1,1.5f,0);
			}

			if (globals.bFavouritesView == true) {
				// Favourites view leaves the extra area 300 units wider (size delta -150 versus
				// -450) and 100 units further left.
				rtExArea.sizeDelta = new Vector2 (-150, 0);
				rtExArea.transform.localPosition = new Vector3 (1255, 672, 0);
			} else {
				rtExArea.sizeDelta = new Vector2 (-450, 0);
				rtExArea.transform.localPosition = new Vector3 (1355, 672, 0);				
			}
			goTabsSmallP.SetActive (false);
			goTabs.SetActive (true);

		}
	}
}
