/*
 * Switches a middle panel between a wide layout, with its groups hidden, and a narrower one, with
 * them shown, using the shared small-screen flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class areaScaler : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Set just before the shrink so the call below reads a fresh value.
        globals.bGuiSmallScreen = globals.isSmallScreen();
        shrinkMiddleArea();
	}

    public RectTransform exArea;
    public GameObject exGroups;


    public void expandMiddleArea()
    {
        exArea.sizeDelta = new Vector2(-35f, 0);
        exGroups.SetActive(false);
    }

    public void shrinkMiddleArea()
    {
        exGroups.SetActive(true);
        // Small screens get a larger negative width delta, so the area ends 450 rather than 300
        // units narrower than its anchors.
        if (globals.bGuiSmallScreen)
        {
           exArea.sizeDelta = new Vector2(-450f, 0);
        }
        else
        {
           exArea.sizeDelta = new Vector2(-300f, 0);
        }
    }

}
