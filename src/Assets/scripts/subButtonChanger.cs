/*
 * Keeps a button's sprite in step with a toggle: firstImage when the toggle is on, secondImage
 * when it is off. The sprite is only reassigned on the first frame and on frames where the
 * toggle's state has changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class subButtonChanger : MonoBehaviour {
	public Toggle toggle;
	public Image myButton;
	public Sprite firstImage;
	public Sprite secondImage;

	private bool bPrev = false;

	private  bool bInit = true;

	// Use this for initialization
	void Start () 
	{

	}
	void Update () 
	{
		
		 // bInit forces the first frame through. If the toggle starts off, bPrev (false) already
		 // equals isOn, and without it no sprite would be set.
		 if (bPrev != toggle.isOn || bInit==true) {
			if (toggle.isOn == true) {
				myButton.sprite = firstImage;
			} else {
				myButton.sprite = secondImage;
			}
		}
		bPrev = toggle.isOn;
		if (bInit == true) {
			bInit = false;
		}
	}
}
