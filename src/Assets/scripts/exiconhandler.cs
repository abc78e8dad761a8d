/*
 * Each frame, shows the add-favourite or remove-favourite button for the selected video, depending
 * on whether it is among the global favourites, and hides both while the play button is inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class exiconhandler : MonoBehaviour {

    public Button btnPlay;
    public Button btnAddFav;
    public Button btnRmFav;

    public exiconhandler()
    {
        
    }


    /// <summary>
    /// Scans only the first iFavCount slots of iFavourites, so later slots are ignored and a count
    /// of zero always gives false.
    /// </summary>
    public bool isFav(int iVideo)
    {
        for (int i = 0; i < globals.iFavCount; i++)
        {
            if (globals.iFavourites[i] == iVideo)
            {
                return true;
            }
        }
        return false;
    }
        

	void Start () {
	
	}

    void Update()
    {
        // While play is active, exactly one favourite button is shown; otherwise neither is.
        if (btnPlay.IsActive())
        {
            if (isFav(globals.iSelectedVideo))
            {
                btnAddFav.gameObject.SetActive(false);
                btnRmFav.gameObject.SetActive(true);
            } else
            {
                btnAddFav.gameObject.SetActive(true);
                btnRmFav.gameObject.SetActive(false);
            }
        } else
        {
            btnAddFav.gameObject.SetActive(false);
            btnRmFav.gameObject.SetActive(false);
        }
    }

}
