/*
 * On large screens, pins the three settings columns, the content and the continue button to fixed
 * local positions every frame. On small screens it only scales the content up fourfold.
 */
using UnityEngine;
using UnityEngine.UI;

public class gui_settings : MonoBehaviour {

	public RectTransform rtScrollArea;
	public GameObject goViewport;
	public GameObject goLeft;
	public GameObject goCenter;
	public GameObject goRight;
	public GameObject goContent;
	public GameObject goButtonContinue;

	// Use this for initialization
	void Start () {
		goContent.transform.localPosition = new Vector3 (0, 0, 0);
	}

	// Update is called once per frame
	void Update () {		

		// Columns sit 255 units either side of centre at y -84, and the continue button sits at
		// -540; the content is reset to the origin on every frame.
		if (globals.bGuiSmallScreen == false) {
			goLeft.transform.localPosition = new Vector3 (-255, -84, 0);
			goCenter.transform.localPosition = new Vector3 ( 0, -84, 0);
			goRight.transform.localPosition = new Vector3 ( 255, -84, 0);
			goContent.transform.localPosition = new Vector3 (0, 0, 0);
			goButtonContinue.transform.localPosition = new Vector3 (0, -540, 0);
			return;
		}
		goContent.transform.localScale = new Vector3 (4f, 4f, 0);
	}
}
