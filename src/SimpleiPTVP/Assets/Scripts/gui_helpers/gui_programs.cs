/*
 * On small screens, squashes the program list to 95% height in portrait and restores normal scale
 * in landscape-left, every frame. The starting position and offset are recorded in Start.
 */
using UnityEngine;

public class gui_programs : MonoBehaviour {

	public RectTransform rtProgramarea;
	public RectTransform rtProgramContentArea;
	public GameObject goProgramContentArea;

	private Vector3 orgPos;
	private Vector2 orgArea;

	// Use this for initialization
	void Start () {
		orgPos = gameObject.transform.position;
		orgArea = gameObject.GetComponent<RectTransform> ().offsetMax;
	}

	// Update is called once per frame
	void Update () {
		if (globals.bGuiSmallScreen == false)
			return;
			
		if (globals.Orientation == DeviceOrientation.Portrait) {
			gameObject.transform.localScale = new Vector3 (1, 0.95f, 0);
		}
		if (globals.Orientation == DeviceOrientation.LandscapeLeft) {			
			gameObject.transform.localScale = new Vector3 (1, 1, 0);
		}

	}
}
