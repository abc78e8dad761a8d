using UnityEngine;
using UnityEngine.UI;

public class tglActivate : MonoBehaviour {
    public Toggle tglToggle;

    /// <summary>
    /// Setting isOn also fires the toggle's onValueChanged listeners.
    /// </summary>
    public void SetSelected() {
        tglToggle.isOn = true;
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
