/*
 * Lets other UI code switch on the Toggle attached to the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnSync : MonoBehaviour {

    public btnSync()
    {
    }

    public void setOn()
    {
        // Needs a Toggle on this object; otherwise GetComponent returns null.
        Toggle toggle = gameObject.GetComponent<Toggle>();
        toggle.isOn = true;
    }


    void Update()
    {
    }
   
}
