using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Names fourteen exercise groups and two tab labels in the active language, then copies the tab
/// labels to an optional second pair, tabGroupsP and tabFavouritesP. iPrevLanguage is never
/// assigned here, so it stays 0. The early return therefore happens only while the language code is
/// 0, and every other frame rewrites all labels.
/// </summary>
public class translator_programs : MonoBehaviour {

	/// <summary>
	/// Fields map to groups by position. In this order full body is group 4 and forearms group 5,
	/// which is the reverse of translator_programs2.
	/// </summary>
	public Text exGroup1;
	public Text exGroup2;
	public Text exGroup3;
	public Text exGroup4;
	public Text exGroup5;
	public Text exGroup6;
	public Text exGroup7;
	public Text exGroup8;
	public Text exGroup9;
	public Text exGroup10;
	public Text exGroup11;
	public Text exGroup12;
	public Text exGroup13;
	public Text exGroup14;

	public Text tabGroups;
	public Text tabFavourites;
	public Text tabGroupsP;
	public Text tabFavouritesP;


	int iPrevLanguage;

	// Update is called once per frame
	void Update () {

		if (iPrevLanguage == globals.iSettingsLanguage) {
			return;
		}

		// A code outside 1 to 3 matches no branch, so the labels keep their current text.
		if (globals.iSettingsLanguage == 1) {
			tabGroups.text = "LIIKEOSIOT";
			tabFavourites.text = "SUOSIKIT";
			exGroup1.text = "Niskahartiaseutu";
			exGroup2.text = "Ylävartalo";
			exGroup3.text = "Alaselkä";
			exGroup4.text = "Koko keho";
			exGroup5.text = "Kyynärvarret";	
			exGroup6.text = "Silmät";
			exGroup7.text = "Sport";
			exGroup8.text = "Pilates";
			exGroup9.text = "Verryttely";
			exGroup10.text = "Matkatyö";
			exGroup11.text = "Nuoret";
			exGroup12.text = "Välineet";
			exGroup13.text = "Aivot";
			exGroup14.text = "Ergonomia";
		}
		if (globals.iSettingsLanguage == 2) {
			tabGroups.text = "GROUPS";
			tabFavourites.text = "FAVOURITES";
			exGroup1.text = "Neck and shoulder";
			exGroup2.text = "Upper body";
			exGroup3.text = "Lower back";
			exGroup4.text = "Full body";
			exGroup5.text = "Forearms";	
			exGroup6.text = "Eyes";
			exGroup7.text = "Sport";
			exGroup8.text = "Pilates";
			exGroup9.text = "Warm-up";
			exGroup10.text = "Travel job";
			exGroup11.text = "Youth";
			exGroup12.text = "Equipment";
			exGroup13.text = "Brain";
			exGroup14.text = "Ergonomics";

		}
		if (globals.iSettingsLanguage == 3) {
			tabGroups.text = "PROGRAM";
			tabFavourites.text = "FAVORITER";
			exGroup1.text = "Nacke";
			exGroup2.text = "Överkropp";
			exGroup3.text = "Ryggslut";
			exGroup4.text = "Hela kroppen";
			exGroup5.text = "Underarmar";			
			exGroup6.text = "Ögon";
			exGroup7.text = "Sport";
			exGroup8.text = "Pilates";
			exGroup9.text = "Uppvärmning";
			exGroup10.text = "Resejobb";
			exGroup11.text = "Unga";
			exGroup12.text = "Redskap";
			exGroup13.text = "Hjärna";
			exGroup14.text = "Ergonomi";
		}		
		// A Unity object tests false when unassigned or destroyed, so a scene without the second
		// tab pair skips the copy instead of throwing.
		if (tabGroupsP) {
			tabGroupsP.text = tabGroups.text;	
		}
		// The copy runs every frame after the branches, so the second pair always mirrors the
		// first even when no language branch matched.
		if (tabFavouritesP) {
			tabFavouritesP.text = tabFavourites.text;	
		}		
	}
}
