using UnityEngine;
using UnityEngine.UI;

public class gui_text_mirror : MonoBehaviour {

	public Text txtSource;
	public Text txtTarget;
	private string sPrev = string.Empty;

	// Copies one UI Text Component to another
	// Useful for keeping small and large screen UI's in sync

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		if (sPrev != txtSource.text) {
			txtTarget.text = txtSource.text;
			sPrev = txtSource.text;
		}

	}
}
