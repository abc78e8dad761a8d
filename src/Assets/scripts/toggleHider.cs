using UnityEngine;
using UnityEngine.UI;

public class toggleHider : MonoBehaviour {
	public Toggle tgl;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Image follows the toggle every frame, overriding any other change.
		if (tgl.isOn) {
			this.gameObject.GetComponent<Image> ().enabled = true;
		} else {
			this.gameObject.GetComponent<Image> ().enabled = false;
		}

	}
}
