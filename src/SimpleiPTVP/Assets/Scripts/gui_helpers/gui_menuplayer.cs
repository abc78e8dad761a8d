/*
 * On small screens, lays out the player controls every frame. It hides the volume control, then in
 * portrait it spreads five buttons evenly across the screen width, and in landscape-left it
 * stretches both seek bars and places the buttons at fixed local offsets. Play, pause and replay
 * are given the same slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class gui_menuplayer : MonoBehaviour {

	public GameObject goSeekBar;
	public GameObject goSeekBar2;
	public GameObject goVolume;
	public RectTransform rtPlay;
	public RectTransform rtStop;
	public RectTransform rtPause;
	public RectTransform rtReplay;
	public RectTransform rtMute;
	public RectTransform rtSubtitles;
	public RectTransform rtFavourites;
	public RectTransform rtMenu;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		if (globals.bGuiSmallScreen == false)
			return;

		goVolume.SetActive (false);

		if (globals.Orientation == DeviceOrientation.Portrait) {
			
			// Five equal slots span the width, and each button is centred in its slot at half a
			// slot plus its index times a slot; for example, width 1080 gives slots of 216 and
			// centres at 108, 324, 540, 756 and 972.
			int iButtonSize = (Screen.width / 5);

			this.gameObject.transform.localScale = new Vector3 (3,3,0);

			rtPlay.position = new Vector3 (iButtonSize / 2, rtPlay.position.y);
			rtPause.position = new Vector3 (iButtonSize / 2, rtPause.position.y);
			rtReplay.position = new Vector3 (iButtonSize / 2, rtReplay.position.y);
			rtStop.position = new Vector3 ((iButtonSize / 2) +(iButtonSize), rtStop.position.y);
			rtFavourites.position = new Vector3 ((iButtonSize / 2) +(iButtonSize * 2), rtFavourites.position.y);
			rtMute.position = new Vector3 ((iButtonSize / 2) +(iButtonSize * 3), rtMute.position.y);
			rtSubtitles.position = new Vector3 ((iButtonSize / 2) +(iButtonSize * 4), rtSubtitles.position.y);
		}
		if (globals.Orientation == DeviceOrientation.LandscapeLeft) {
			// Both seek bars are centred horizontally at the subtitles button's height and
			// anchored along the parent's top edge from 15% to 90% of its width.
			goSeekBar.GetComponent<RectTransform>().position = new Vector3 (Screen.width / 2, rtSubtitles.position.y);
			goSeekBar2.GetComponent<RectTransform>().position = new Vector3 (Screen.width / 2, rtSubtitles.position.y);
			goSeekBar.GetComponent<RectTransform>().anchorMin= new Vector2(0.15f,1);
			goSeekBar2.GetComponent<RectTransform>().anchorMin = new Vector2(0.15f,1);
			goSeekBar.GetComponent<RectTransform>().anchorMax= new Vector2(0.9f,1);
			goSeekBar2.GetComponent<RectTransform>().anchorMax = new Vector2(0.9f,1);
			this.gameObject.transform.localScale= new Vector3(1.5f,1.5f,0);
			// Landscape uses a fixed 48-unit slot in local coordinates, so play sits at 24, stop
			// at 72 and favourites at 120.
			int iButtonSize = 48;

			rtPlay.localPosition = new Vector3 (iButtonSize / 2, rtPlay.localPosition.y);
			rtPause.localPosition = new Vector3 (iButtonSize / 2, rtPause.localPosition.y);
			rtReplay.localPosition = new Vector3 (iButtonSize / 2, rtReplay.localPosition.y);
			rtStop.localPosition = new Vector3 ((iButtonSize / 2) +(iButtonSize), rtStop.localPosition.y);
			rtFavourites.localPosition = new Vector3 ((iButtonSize / 2) +(iButtonSize * 2), rtFavourites.localPosition.y);
			// Mute and subtitles go to fixed x positions. Mute first takes the current height of
			// subtitles, and subtitles then reads the new height of mute, so both end level.
			rtMute.localPosition = new Vector3 (824, rtSubtitles.localPosition.y);
			rtSubtitles.localPosition = new Vector3 (876, rtMute.localPosition.y);

		}

	}
}
