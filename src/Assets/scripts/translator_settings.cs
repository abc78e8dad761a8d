/*
 * Relabels the settings screen's timing, shuffle, exercise-group, weekday and licence texts from
 * the shared language value in globals. Update compares globals.iSettingsLanguage with the last
 * value it applied. Only when they differ does it write one fixed set of strings for language 1
 * (Finnish), 2 (English) or 3 (Swedish). It then builds the licence line from
 * globals.dtLicenceValid and records the language, so on unchanged frames the cost is one integer
 * comparison.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Encryption;
using Stores;
using UnityEngine.Networking;

/// <summary>
/// Every Text field below must be assigned in the Inspector. A language change writes all of them,
/// and an unassigned one throws before iPrevLanguage is updated, so the same attempt repeats on
/// every following frame.
/// </summary>
public class translator_settings : MonoBehaviour
{
	/// <summary>
	/// The six duration labels read the same in all three languages, but each switch still rewrites
	/// them along with the rest.
	/// </summary>
	public Text txtTiming30;
	public Text txtTiming45;
	public Text txtTiming60;
	public Text txtTiming75;
	public Text txtTiming90;
	public Text txtTiming120;
	public Text txtTimingOwn;
	public Text txtTimingOff;
	public Text txtTimingCap;
	public Text txtTimingCapOwnTimes;
	public Text txtRandomCap;
	public Text txtRandomFavourites;
	public Text txtRandomGroups;
	/// <summary>
	/// The fourteen exercise-group labels keep the same position in every language. For example,
	/// exGroup9 is the warm-up section whether it reads Verryttely, Warm-up or Uppvärmning.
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
	public Text txtTooltipRandom;
	public Text txtContinue;
	public Text txtLicValid;
	public Text txtTiming;
	public Text txtTimingFrom;
	public Text txtTimingTo;
	public Text txtTimingDayMo;
	public Text txtTimingDayTo;
	public Text txtTimingDayWe;
	public Text txtTimingDayThu;
	public Text txtTimingDayFri;
	public Text txtTimingDaySat;
	public Text txtTimingDaySun;


	/// <summary>
	/// Starts at 0, which no branch handles. The first frame with a language of 1, 2 or 3 therefore
	/// always applies the texts, while a setting of 0 leaves the scene's built-in texts in place.
	/// </summary>
	private int iPrevLanguage = 0;

	void Update()
	{
		// Returning here keeps the per-frame cost to one comparison and avoids reassigning about
		// forty Text strings every frame.
		if (iPrevLanguage == globals.iSettingsLanguage)
		{
			return;
		}
		// These are separate ifs rather than else-ifs, but one integer can match at most one of
		// them. A value outside 1 to 3 matches none, so the labels keep the previous language's
		// texts even though iPrevLanguage is still updated at the end.
		if (globals.iSettingsLanguage == 1)
		{
			txtTiming30.text = "30 min";
			txtTiming45.text = "45 min";
			txtTiming60.text = "60 min";
			txtTiming75.text = "75 min";
			txtTiming90.text = "90 min";
			txtTiming120.text = "120 min";
			txtTimingOwn.text = "Omat ajat";
			txtTimingOff.text = "Ajastus pois";
			txtTimingCap.text = "Ajastus";
			txtTimingCapOwnTimes.text = "Omat ajat";
			txtRandomCap.text = "Satunnaistoisto";
			txtRandomFavourites.text = "Käytä Omat suosikit kansiota";
			txtRandomGroups.text = "Käytä seuraavia liikeosioita";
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
			txtTooltipRandom.text = "Valitse vähintään 3 suosikkia";
			txtContinue.text = "JATKA";
			txtTiming.text = "Ajastus";
			txtTimingFrom.text = "Mistä";
			txtTimingTo.text = "Mihin";
			txtTimingDayMo.text = "ma";
			txtTimingDayTo.text = "ti";
			txtTimingDayWe.text = "ke";
			txtTimingDayThu.text = "to";
			txtTimingDayFri.text = "pe";
			txtTimingDaySat.text = "la";
			txtTimingDaySun.text = "su";
		}
		if (globals.iSettingsLanguage == 2)
		{
			txtTiming30.text = "30 min";
			txtTiming45.text = "45 min";
			txtTiming60.text = "60 min";
			txtTiming75.text = "75 min";
			txtTiming90.text = "90 min";
			txtTiming120.text = "120 min";
			txtTimingOwn.text = "Customise";
			txtTimingOff.text = "Timing off";
			txtTimingCap.text = "Time";
			txtTimingCapOwnTimes.text = "Own times";
			txtRandomCap.text = "Shuffle playlist";
			txtRandomFavourites.text = "Use your Own Favourites";
			txtRandomGroups.text = "Use the exercise sections";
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
			txtTooltipRandom.text = "Select 3 own favourites";
			txtContinue.text = "CONTINUE";
			txtTiming.text = "Timing";
			txtTimingFrom.text = "From";
			txtTimingTo.text = "Till";
			txtTimingDayMo.text = "Mon";
			txtTimingDayTo.text = "Tue";
			txtTimingDayWe.text = "Wed";
			txtTimingDayThu.text = "Thu";
			txtTimingDayFri.text = "Fri";
			txtTimingDaySat.text = "Sat";
			txtTimingDaySun.text = "Sun";
		}
		if (globals.iSettingsLanguage == 3)
		{
			txtTiming30.text = "30 min";
			txtTiming45.text = "45 min";
			txtTiming60.text = "60 min";
			txtTiming75.text = "75 min";
			txtTiming90.text = "90 min";
			txtTiming120.text = "120 min";
			txtTimingOwn.text = "Egna tider";
			txtTimingOff.text = "Stäng av timer";
			txtTimingCap.text = "Timer";
			txtTimingCapOwnTimes.text = "Egna tider";
			txtRandomCap.text = "Slumpmässig uppspelning";
			txtRandomFavourites.text = "Använd mappen Mina favoriter";
			txtRandomGroups.text = "Använd rörelsesektioner";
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
			txtTooltipRandom.text = "Välj 3 mina favoriter";
			txtContinue.text = "FORTSÄTT";
			txtTiming.text = "Timer";
			txtTimingFrom.text = "Från";
			txtTimingTo.text = "Till";
			txtTimingDayMo.text = "Mån.";
			txtTimingDayTo.text = "Tis.";
			txtTimingDayWe.text = "Ons.";
			txtTimingDayThu.text = "Tors.";
			txtTimingDayFri.text = "Fre.";
			txtTimingDaySat.text = "Lör.";
			txtTimingDaySun.text = "Sön.";
		}
		// A default DateTime (zero ticks) means no licence expiry is known, and the line shows an
		// invalid-key message instead of a date.
		if (globals.dtLicenceValid.Equals(new DateTime()))
		{
			if (globals.iSettingsLanguage == 1)
			{
				txtLicValid.text = "Virheellinen lisenssiavain";
			}
			if (globals.iSettingsLanguage == 2)
			{
				txtLicValid.text = "Invalid license key";
			}
			if (globals.iSettingsLanguage == 3)
			{
				txtLicValid.text = "Invalid license key";
			}
		}
		else
		{
			// The date is built as day.month.year from integer parts with no zero padding. For
			// example, day 5 and month 3 give "5.3." followed by the four-digit year. The system
			// culture's date format is not used.
			string strValid = "";
			if (globals.iSettingsLanguage == 1)
			{
				strValid = globals.dtLicenceValid.Day.ToString() + "." + globals.dtLicenceValid.Month.ToString() + "." + globals.dtLicenceValid.Year.ToString();
				txtLicValid.text = "Lisenssi voimassa " + strValid + " asti";
			}
			if (globals.iSettingsLanguage == 2)
			{
				strValid = globals.dtLicenceValid.Day.ToString() + "." + globals.dtLicenceValid.Month.ToString() + "." + globals.dtLicenceValid.Year.ToString();
				txtLicValid.text = "License valid until " + strValid;
			}
			if (globals.iSettingsLanguage == 3)
			{
				strValid = globals.dtLicenceValid.Day.ToString() + "." + globals.dtLicenceValid.Month.ToString() + "." + globals.dtLicenceValid.Year.ToString();
				txtLicValid.text = "Licens giltig t.o.m. " + strValid;
			}
		}
		// The language is recorded only after all writes, so the licence line is rebuilt only on a
		// language change. A later change to globals.dtLicenceValid while the language stays the
		// same does not reach txtLicValid until the language changes again.
		iPrevLanguage = globals.iSettingsLanguage;
	}
}
