/*
 * Relabels the feedback form in the language held in globals.iSettingsLanguage (1 Finnish, 2
 * English, 3 Swedish). The work runs only in a frame where that code differs from the last one
 * handled. The priority and category dropdowns are given the same code so they can relabel
 * themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyFeedback;

public class translator_feedback : MonoBehaviour {


	public Text txtFeedback;
	public Text txtSummary;
	public Text txtDetail;
	public Text txtCancel;
	public Text txtSubmit;
	public Text txtDisclaimer;

	public FeedbackBoard eFb;
	public PriorityDropdown PrioDropdown;
	public CategoryDropdown CatDropdown;
	/// <summary>
	/// Last language handled. It starts at 0, so a setting of 0 is treated as already applied and
	/// leaves the designer's texts in place.
	/// </summary>
	private int iPrevlanguage;


	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		if (iPrevlanguage == globals.iSettingsLanguage) {
			return;
		}
		// Stored before any text changes, so a code outside 1 to 3 is recorded once and not
		// retried. Only the dropdowns receive that code.
		iPrevlanguage = globals.iSettingsLanguage;

		if (globals.iSettingsLanguage == 1) {
			txtFeedback.text = "Palaute";
			txtSummary.text = "Yhteenveto";
			txtDetail.text = "Kuvaus";
			txtCancel.text = "Peruuta";
			txtSubmit.text = "Lähetä";
			txtDisclaimer.text = "Järjestelmän perustiedot ja kuvakaappaus lähetetään ilmoituksesi mukana."; 
		}
		if (globals.iSettingsLanguage == 2) {
			txtFeedback.text = "Feedback";
			txtSummary.text = "Summary";
			txtDetail.text = "Detail";
			txtCancel.text = "Cancel";
			txtSubmit.text = "Submit";
			txtDisclaimer.text = "Basic system information and a screenshot will be sent with your report."; 
		}
		if (globals.iSettingsLanguage == 3) {
			txtFeedback.text = "Respons";
			txtSummary.text = "Sammanfattning";
			txtDetail.text = "Detaljer";
			txtCancel.text = "Ångra";
			txtSubmit.text = "Skicka";
			txtDisclaimer.text = "Grundläggande systeminformation och en skärmdump skickas med din rapport."; 
		}
		// Translate Priority + Problem Category...
		PrioDropdown.UpdateValues (globals.iSettingsLanguage);
		CatDropdown.UpdateValues (globals.iSettingsLanguage);


	}
}
