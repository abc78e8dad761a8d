/*
 * Every frame, reads the Toggle on the same GameObject and colours the label black when it is on
 * and white when it is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonTextChanger : MonoBehaviour {

	public Text txt;

	// Update is called once per frame
	void Update () {
		Toggle tgl = GetComponent<Toggle> ();
		if (tgl.isOn) {
			txt.color = new Color32 (0, 0, 0, 255);
		} else {
			txt.color = new Color32 (255, 255, 255, 255);
		}

	}
}
