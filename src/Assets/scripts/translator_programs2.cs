using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Uses the same pattern as translator_programs for a twelve-group layout. This layout has stick
/// and resistance band groups in place of warm-up, travel job, youth and equipment, and lists
/// forearms before full body. iPrevLanguage is never assigned, so for any code other than 0 all
/// labels are rewritten every frame.
/// </summary>
public class translator_programs2 : MonoBehaviour {

	/// <summary>
	/// Group order by position: neck and shoulder, upper body, lower back, forearms, full body,
	/// eyes, sport, pilates, stick, resistance band, brain, ergonomics.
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

		// Only codes 1, 2 and 3 change the labels; any other code leaves them as they are.
		if (globals.iSettingsLanguage == 1) {
			tabGroups.text = "LIIKEOSIOT";
			tabFavourites.text = "SUOSIKIT";
			exGroup1.text = "Niskahartiaseutu";
			exGroup2.text = "Ylävartalo";
			exGroup3.text = "Alaselkä";
			exGroup4.text = "Kyynärvarret";
			exGroup5.text = "Koko keho";	
			exGroup6.text = "Silmät";
			exGroup7.text = "Sport";
			exGroup8.text = "Pilates";
			exGroup9.text = "Keppi";
			exGroup10.text = "Kuminauha";
			exGroup11.text = "Aivot";
			exGroup12.text = "Ergonomia";
		}
		if (globals.iSettingsLanguage == 2) {
			tabGroups.text = "GROUPS";
			tabFavourites.text = "FAVOURITES";
			exGroup1.text = "Neck and shoulder";
			exGroup2.text = "Upper body";
			exGroup3.text = "Lower back";
			exGroup4.text = "Forearms";
			exGroup5.text = "Full body";	
			exGroup6.text = "Eyes";
			exGroup7.text = "Sport";
			exGroup8.text = "Pilates";
			exGroup9.text = "Stick";
			exGroup10.text = "Resistance band";
			exGroup11.text = "Brain";
			exGroup12.text = "Ergonomics";
		}
		if (globals.iSettingsLanguage == 3) {
			tabGroups.text = "PROGRAM";
			tabFavourites.text = "FAVORITER";
			exGroup1.text = "Nacke";
			exGroup2.text = "Överkropp";
			exGroup3.text = "Ryggslut";
			exGroup4.text = "Underarmar";
			exGroup5.text = "Hela kroppen";			
			exGroup6.text = "Ögon";
			exGroup7.text = "Sport";
			exGroup8.text = "Pilates";
			exGroup9.text = "Käpp";
			exGroup10.text = "Gummiband";
			exGroup11.text = "Hjärna";
			exGroup12.text = "Ergonomi";
		}		
		// Unlike translator_programs, this copy has no check, so both tabGroupsP and
		// tabFavouritesP must be assigned in the scene for Update to run without an exception.
		tabGroupsP.text = tabGroups.text;	
		tabFavouritesP.text = tabFavourites.text;
	}
}
