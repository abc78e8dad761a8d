using UnityEngine;
using UnityEngine.UI;

public class gui_toggle_mirror : MonoBehaviour {

	public Toggle tglSource;
	public Toggle tglTarget;
	private bool bPrev = false;

	// Copies one UI Toggle Component to another
	// Useful for keeping small and large screen UI's in sync

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		if (tglSource.isOn != bPrev) {
			bPrev = tglSource.isOn;
			tglTarget.isOn = tglSource.isOn;
		}

	}
}
