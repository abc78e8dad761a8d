using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the video player's tooltip texts for the active language. The subtitle, mute and favourite
/// tooltips also depend on the current state of their toggles. iPrevLanguage is never assigned in
/// this class, so it keeps its default of 0. As a result, the early return happens only while the
/// language code is 0, and in every other frame all texts are rewritten, which keeps the
/// toggle-dependent tooltips in step with the toggles.
/// </summary>
public class translator_player : MonoBehaviour {

	int iPrevLanguage;
	public Text txtTooltipPlay;
	public Text txtTooltipStop;
	public Text txtTooltipPause;
	public Text txtTooltipReplay;
	public Text txtTooltipSubtitles;
	public Text txtTooltipMute;
	public Text txtTooltipFavourites;

	public Toggle tglSubtitles;
	public Toggle tglMute;
	public Toggle tglFavourites;




	// Update is called once per frame
	void Update () {
		if (iPrevLanguage == globals.iSettingsLanguage) {
			return;
		}

		// Codes other than 1, 2 and 3 match no branch, so the tooltips keep whatever text they
		// already had.
		if (globals.iSettingsLanguage == 1) {
			txtTooltipPlay.text = "Play";
			txtTooltipStop.text = "Stop ";
			txtTooltipPause.text = "Pause ";
			txtTooltipReplay.text = "Replay";

			// Subtitle wording follows the toggle directly: an off toggle gets the "off" text and
			// an on toggle gets the "on" text.
			if (tglSubtitles.isOn == false) {
				txtTooltipSubtitles.text = "Tekstitys pois";
			} else {
				txtTooltipSubtitles.text = "Tekstitys päällä";
			}
			// The mute wording is chosen when the toggle is on, so tglMute being on is shown as
			// sound off.
			if (tglMute.isOn == true) {
				txtTooltipMute.text = "Äänet pois";
			} else {
				txtTooltipMute.text = "Äänet päällä";
			}
			// A favourites toggle that is off gets the remove wording, and one that is on gets the
			// add wording.
			if (tglFavourites.isOn == false) {
				txtTooltipFavourites.text = "Poista suosikeista";
			} else {
				txtTooltipFavourites.text = "Lisää suosikeihin";
			}	
		}
		if (globals.iSettingsLanguage == 2) {
			txtTooltipPlay.text = "Play";
			txtTooltipStop.text = "Stop ";
			txtTooltipPause.text = "Pause";
			txtTooltipReplay.text = "Replay";

			if (tglSubtitles.isOn == false) {
				txtTooltipSubtitles.text = "Subtitles off";
			} else {
				txtTooltipSubtitles.text = "Subtitles on";
			}
			if (tglMute.isOn == true) {
				txtTooltipMute.text = "Mute";
			} else {
				txtTooltipMute.text = "Sound on";
			}
			if (tglFavourites.isOn == false) {
				txtTooltipFavourites.text = "Remove from favourites";
			} else {
				txtTooltipFavourites.text = "Add to favourites";
			}	
		}
		if (globals.iSettingsLanguage == 3) {
			txtTooltipPlay.text = "Spela upp";
			txtTooltipStop.text = "Stop ";
			txtTooltipPause.text = "Paus";
			txtTooltipReplay.text = "Replay";

			if (tglSubtitles.isOn == false) {
				txtTooltipSubtitles.text = "Textning av";
			} else {
				txtTooltipSubtitles.text = "Textning på";
			}
			if (tglMute.isOn == true) {
				txtTooltipMute.text = "Ljud av";
			} else {
				txtTooltipMute.text = "Ljud på";
			}
			if (tglFavourites.isOn == false) {
				txtTooltipFavourites.text = "Bort från favoriter";
			} else {
				txtTooltipFavourites.text = "Till favoriter";
			}	
		}		





	}

}
