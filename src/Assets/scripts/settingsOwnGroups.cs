/*
 * Keeps at least one of fourteen group toggles selected by locking the last selected toggle. Each
 * frame, Update counts the toggles that are on. Only when that count differs from the previous
 * frame does it act: it either makes the single selected toggle non-interactable or makes all
 * toggles interactable again. iGroupCountPrev is the only state carried between frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class settingsOwnGroups : MonoBehaviour {
    public Toggle tglGroup1;
    public Toggle tglGroup2;
    public Toggle tglGroup3;
    public Toggle tglGroup4;
    public Toggle tglGroup5;
    public Toggle tglGroup6;
    public Toggle tglGroup7;
    public Toggle tglGroup8;
    public Toggle tglGroup9;
    public Toggle tglGroup10;
    public Toggle tglGroup11;
    public Toggle tglGroup12;
    public Toggle tglGroup13;
    public Toggle tglGroup14;

    /// <summary>
    /// Count seen on the previous frame. Because it starts at 0, the first frame with any toggle on
    /// is treated as a change.
    /// </summary>
    int iGroupCountPrev = 0;

	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Returns how many of the fourteen toggles are on, from 0 to 14. Every toggle field must be
    /// assigned, or reading it throws.
    /// </summary>
    int iCountSelectedGroups() {
        int iCount = 0;

        if (tglGroup1.isOn) {
            iCount++;
        }
        if (tglGroup2.isOn) {
            iCount++;
        }
        if (tglGroup3.isOn) {
            iCount++;
        }
        if (tglGroup4.isOn) {
            iCount++;
        }
        if (tglGroup5.isOn) {
            iCount++;
        }
        if (tglGroup6.isOn) {
            iCount++;
        }
        if (tglGroup7.isOn) {
            iCount++;
        }
        if (tglGroup8.isOn) {
            iCount++;
        }
        if (tglGroup9.isOn) {
            iCount++;
        }
        if (tglGroup10.isOn) {
            iCount++;
        }
        if (tglGroup11.isOn) {
            iCount++;
        }
        if (tglGroup12.isOn) {
            iCount++;
        }
        if (tglGroup13.isOn) {
            iCount++;
        }
        if (tglGroup14.isOn) {
            iCount++;
        }
        return (iCount);
    }

    /// <summary>
    /// Locks only toggles that are on. Update calls it only when exactly one is on, so that toggle
    /// alone becomes non-interactable and can't be switched off from the UI.
    /// </summary>
    void DisableSelectedGroups() {
        if (tglGroup1.isOn) {
            tglGroup1.interactable = false;
        }
        if (tglGroup2.isOn) {
            tglGroup2.interactable = false;
        }
        if (tglGroup3.isOn) {
            tglGroup3.interactable = false;
        }
        if (tglGroup4.isOn) {
            tglGroup4.interactable = false;
        }
        if (tglGroup5.isOn) {
            tglGroup5.interactable = false;
        }
        if (tglGroup6.isOn) {
            tglGroup6.interactable = false;
        }
        if (tglGroup7.isOn) {
            tglGroup7.interactable = false;
        }
        if (tglGroup8.isOn) {
            tglGroup8.interactable = false;
        }
        if (tglGroup9.isOn) {
            tglGroup9.interactable = false;
        }
        if (tglGroup10.isOn) {
            tglGroup10.interactable = false;
        }
        if (tglGroup11.isOn) {
            tglGroup11.interactable = false;
        }
        if (tglGroup12.isOn) {
            tglGroup12.interactable = false;
        }
        if (tglGroup13.isOn) {
            tglGroup13.interactable = false;
        }
        if (tglGroup14.isOn) {
            tglGroup14.interactable = false;
        }
    }

    /// <summary>
    /// Unlocks all fourteen toggles, undoing an earlier lock once the selection count is no longer
    /// 1.
    /// </summary>
    void EnableGroups() {
        tglGroup1.interactable = true;
        tglGroup2.interactable = true;
        tglGroup3.interactable = true;
        tglGroup4.interactable = true;
        tglGroup5.interactable = true;
        tglGroup6.interactable = true;
        tglGroup7.interactable = true;
        tglGroup8.interactable = true;
        tglGroup9.interactable = true;
        tglGroup10.interactable = true;
        tglGroup11.interactable = true;
        tglGroup12.interactable = true;
        tglGroup13.interactable = true;
        tglGroup14.interactable = true;
    }
	
	// Update is called once per frame
	void Update () {
        int iCount = iCountSelectedGroups();

        // Acting only on a change avoids rewriting interactable every frame. Example: with 3 on,
        // clearing one gives 2 and all are enabled; clearing another gives 1 and the remaining
        // toggle is locked; turning a second one on gives 2 and unlocks all.
        if (iCount != iGroupCountPrev) {
            if (iCountSelectedGroups() == 1) {
                DisableSelectedGroups();
            } else {
                EnableGroups();
            }
        }
        iGroupCountPrev = iCount;
    }
}
