using UnityEngine;

public class gui_help : MonoBehaviour {

	public RectTransform rtHelp;
	public GameObject goFeedback;

	// Use this for initialization
	void Start () {
		
	}
		
	// Update is called once per frame
	void Update () {
	
		if (globals.bPersonalLicencing == true) {
			goFeedback.SetActive (true);
		} else {		
			goFeedback.SetActive (false);
		}

		if (globals.bGuiSmallScreen == false)
			return;

		rtHelp.anchoredPosition = new Vector3 (rtHelp.anchoredPosition.x, -40);

	}
	
}
