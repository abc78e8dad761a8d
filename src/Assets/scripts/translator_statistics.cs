/*
 * Relabels the statistics screen's titles, time-scale buttons, date-range captions and
 * personal/company captions from globals.iSettingsLanguage. Update checks the setting against
 * iPrevLanguage and then writes the strings for language 1 (Finnish), 2 (English) or 3 (Swedish).
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using Encryption;

public class translator_statistics : MonoBehaviour
{
	public Text txtTitleDays;
	public Text txtTitleExCount;
	public Text txtTitleAvg;
	public Text txtScaleCap;
	public Text txtScale7d;
	public Text txtScale30d;
	public Text txtScale6m;
	public Text txtScale12m;
	public Text txtSearchButton;
	public Text txtCaptionBegin;
	public Text txtCaptionEnd;
	public Text txtHrCaptionPersonal;
	public Text txtHrCaptionCompany;
	public Text txtHrCaptionUsers;




	/// <summary>
	/// This field is only read in this class and keeps its initial 0. The check in Update therefore
	/// skips work only while globals.iSettingsLanguage is 0; for languages 1 to 3 the strings are
	/// assigned on every frame.
	/// </summary>
	private int iPrevLanguage = 0;

    void Start(){

    }

    // Update is called once per frame
    void Update() {

        if (iPrevLanguage == globals.iSettingsLanguage)
        {
            return;
        }
        // The language branches are independent ifs, and at most one can match. Any value other
        // than 1, 2 or 3 leaves every label as it was.
        if (globals.iSettingsLanguage == 1)
        {
			txtScaleCap.text = "Aikaväli";
			txtTitleDays.text = "Päiviä";
			txtTitleExCount.text = "Yhteensä";
			txtTitleAvg.text = "Keskiarvo";
			txtScale7d.text = "7 pv";
			txtScale30d.text = "30 pv";
			txtScale6m.text = "6 kk";
			txtScale12m.text = "12 kk";
			txtSearchButton.text = "Hae";
			txtCaptionBegin.text = "Mistä";
			txtCaptionEnd.text = "Mihin";
			// The three HR captions separate personal figures, company-wide figures and a user
			// count.
			txtHrCaptionPersonal.text = "Oma";
			txtHrCaptionCompany.text = "Koko yritys";
			txtHrCaptionUsers.text = "Käyttäjiä";
		}
        if (globals.iSettingsLanguage == 2)
        {
			txtScaleCap.text = "Time frame";
			txtTitleDays.text = "Days";
			txtTitleExCount.text = "Total";
			txtTitleAvg.text = "Average";
			txtScale7d.text = "7 Days";
			txtScale30d.text = "30 Days";
			txtScale6m.text = "6 Months";
			txtScale12m.text = "12 Months";
			txtSearchButton.text = "Search";
			txtCaptionBegin.text = "From";
			txtCaptionEnd.text = "To";
			txtHrCaptionPersonal.text = "Personal";
			txtHrCaptionCompany.text = "Our company";
			txtHrCaptionUsers.text = "Users";
		}
		if (globals.iSettingsLanguage == 3)
		{
			txtScaleCap.text = "Tidsintervall";
			txtTitleDays.text = "Dgr";
			txtTitleExCount.text = "Totalt";
			txtTitleAvg.text = "Medeltal";
			txtScale7d.text = "7 Dgr";
			txtScale30d.text = "30 Dgr";
			txtScale6m.text = "6 Mån";
			txtScale12m.text = "12 Mån";
			txtSearchButton.text = "Sök";
			txtCaptionBegin.text = "Från";
			txtCaptionEnd.text = "Till";
			txtHrCaptionPersonal.text = "Personlig";
			txtHrCaptionCompany.text = "Hela företaget";
			txtHrCaptionUsers.text = "Användare";
		}

	}
}
