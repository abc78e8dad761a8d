/*
 * Shows or hides its own GameObject on request and starts hidden, because Start calls TooltipHide.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tooltip : MonoBehaviour 
{
	public Text txtTooltip;

	public void TooltipShow()
	{
		this.gameObject.SetActive (true);
		print ("show tip");
	}

	public void TooltipHide()
	{
		this.gameObject.SetActive (false);
	}

	void Start()
	{
		TooltipHide ();
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

}
