/*
 * Guides the user through accepting the terms and activating a licence, and refreshes or renews
 * that licence through a web server. Coroutines send email, PIN, refresh and subscription requests
 * and record the outcome in iServerResponse and sServerResponseMessage. Update polls these values
 * each frame and turns them into localized instruction text, panel visibility and program state
 * changes in the shared globals. Two parallel sets of fields, suffixed P and L, are kept in step.
 * A licence key found in the Windows registry is placed in the terms field at start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using Microsoft.Win32;

public class terms : MonoBehaviour {
    /// <summary>
    /// Set to 2 while a request is in flight, 3 after a network or HTTP error, and 1 after the
    /// server answered. Update compares it with iServerResponsePrev so it reacts once per change.
    /// </summary>
    public int iServerResponse;
    public int iServerResponsePrev;

    public Toggle tglAccept;
    public Toggle tglLicOk;
    public Button btnContinue;

    public InputField inputTermsLic;
    public InputField inputSettingsLic;

    public InputField inputPin;
    public InputField inputPinP;
    public InputField inputEmail;
    public InputField inputEmailP;

    public GameObject goLicenseReg;

    public GameObject goEmailRegP;
    public GameObject goEmailRegL;

    public GameObject goPinP;
    public GameObject goPinL;

    public GameObject goEmailP;
    public GameObject goEmailL;

    public Toggle tglEmailOk;
    public Button btnEmailConfirm;

    public Toggle tglEmailOkP;
    public Button btnEmailConfirmP;

    public Text txtInstructionsP;
    public Text txtInstructionsL;

    public string sServerResponseMessage = string.Empty;
    public string sError = string.Empty;

    string sEmailPrev = string.Empty;
    string sEmailPrevP = string.Empty;

    public Toggle tglPinOk;
    public Toggle tglPinOkP;
    /// <summary>
    /// Both start null, so the first Update sees a change, switches the PIN toggles off and stores
    /// the current text.
    /// </summary>
    string sPinPrev;
    string sPinPrevP;
    bool bStatus;

    int iState = 1; // 1 email, 2 pin

    public Text txtLicEndMessage;
    public GameObject goContentRegister;
    public GameObject goContentExpired;
    public GameObject goButtonBuy;
    public iap Iap;

    /// <summary>
    /// Sets the licence mode in Awake, so it is in place before this script's Start reads the
    /// registry licence.
    /// </summary>
    void Awake () {
        globals.SetLicMode();
    }

    public void ConfirmEmail() {
        StartCoroutine(ConfirmEmailTask(inputEmail.text));
    }

    public void ConfirmEmailP() {
        StartCoroutine(ConfirmEmailTask(inputEmailP.text));
    }

    /// <summary>
    /// Sends the email together with the language number and keeps the whole reply as the message
    /// for Update to interpret. Setting 2 before sending lets each answer register as a change even
    /// when the previous request also ended at 1.
    /// </summary>
    IEnumerator ConfirmEmailTask(string sEmail) {
        iServerResponse = 2;

        string sUrl = "https://admin.mivilor.example/public/register_email.php?email=" + WWW.EscapeURL(sEmail) + "&language=" + globals.iSettingsLanguage.ToString() + "&version=3.2";
        Debug.Log(sUrl);
        UnityWebRequest www = UnityWebRequest.Get(sUrl);
        yield return www.Send();

        if (www.isNetworkError || www.isHttpError) {
            Debug.Log(www.error);
            sError = www.error;
            iServerResponse = 3;
        } else {
            Debug.Log(www.downloadHandler.text);
            sServerResponseMessage = www.downloadHandler.text;
            iServerResponse = 1;
        }
    }

    public void ConfirmPin() {
        StartCoroutine(ConfirmPinTask(inputEmail.text, inputPin.text));
    }

    public void ConfirmPinP() {
        StartCoroutine(ConfirmPinTask(inputEmailP.text, inputPinP.text));
    }

    /// <summary>
    /// Sends the email and PIN. A reply beginning with "lic:" carries the licence code in the next
    /// 30 characters. That code is stored in globals, the PIN is marked as accepted, and the
    /// message becomes the local "status:pinok" so Update accepts the terms. Any other reply is
    /// passed on unchanged.
    /// </summary>
    IEnumerator ConfirmPinTask(string sEmail, string sPin) {
        iServerResponse = 2;

        string sUrl = "https://admin.mivilor.example/public/register_email.php?email=" + WWW.EscapeURL(sEmail) + "&pin=" + WWW.EscapeURL(sPin) + "&language=" + globals.iSettingsLanguage.ToString();
        Debug.Log(sUrl);
        UnityWebRequest www = UnityWebRequest.Get(sUrl);
        yield return www.Send();

        if (www.isNetworkError || www.isHttpError) {
            Debug.Log(www.error);
            sError = www.error;
            iServerResponse = 3;
        } else {
            string sLic = string.Empty;
            iServerResponse = 1;
            sLic = www.downloadHandler.text;
            if ("lic:" == sLic.Substring(0, 4)) {
                tglPinOk.isOn = true;
                btnContinue.interactable = true;
                sServerResponseMessage = "status:pinok";
                globals.sSettingsLicCode = sLic.Substring(4, 30);
                globals.bSettingsNeedLoad = true;
            } else {
                sServerResponseMessage = www.downloadHandler.text;
            }
        }
    }

    public void Back() {
        globals.iProgramState = 0;
    }

    /// <summary>
    /// Moves to program state 2, stores the accepted terms revision in PlayerPrefs, shows the
    /// licence code in the settings field and flags settings for saving.
    /// </summary>
    public void AcceptTerms() {
        globals.iProgramState = 2;
        PlayerPrefs.SetInt("EulaRev", globals.iEulaRev);
        inputSettingsLic.text = globals.sSettingsLicCode;
        globals.bSettingsNeedSave = true;
    }

    /// <summary>
    /// Reads a value under HKEY_LOCAL_MACHINE, trying the WOW6432Node path first and the plain path
    /// when that gives null or empty. Registry.GetValue returns null for a missing key, which
    /// becomes an empty string.
    /// </summary>
    string GetRegKeyLM(string sValue) {
        string sRegPath = string.Empty;
        sRegPath = @"SOFTWARE\WOW6432Node\BREAK PRO\BREAK PRO\";
        string sLm = @"HKEY_LOCAL_MACHINE\" + sRegPath;
        string sCode = (string) Registry.GetValue(@sLm, sValue, string.Empty);
        if (string.IsNullOrEmpty(sCode)) {
            sRegPath = @"SOFTWARE\BREAK PRO\BREAK PRO\";
            sLm = @"HKEY_LOCAL_MACHINE\" + sRegPath;
            sCode = (string) Registry.GetValue(@sLm, sValue, string.Empty);
        }

        return sCode ?? string.Empty;
    }

    /// <summary>
    /// Same two-path lookup, under HKEY_CURRENT_USER.
    /// </summary>
    string GetRegKeyCU(string sValue) {
        string sRegPath = string.Empty;
        sRegPath = @"SOFTWARE\WOW6432Node\BREAK PRO\BREAK PRO\";
        string sLm = @"HKEY_CURRENT_USER\" + sRegPath;
        string sCode = (string) Registry.GetValue(@sLm, sValue, string.Empty);
        if (string.IsNullOrEmpty(sCode)) {
            sRegPath = @"SOFTWARE\BREAK PRO\BREAK PRO\";
            sLm = @"HKEY_CURRENT_USER\" + sRegPath;
            sCode = (string)Registry.GetValue(@sLm, sValue, string.Empty);
        }

        return sCode ?? string.Empty;
    }

    /// <summary>
    /// Returns the registry licence key only if it is exactly 30 characters and
    /// globals.LicenceValidate gives a date other than the default. The current user's value is
    /// preferred over the machine-wide one. Example: a 29-character user value falls back to the
    /// machine value, and if that is not 30 characters either, the result is empty.
    /// </summary>
    public string GetPkgLic() {
        string Y;
        string X;

        Y = GetRegKeyCU("regkey");

        X = Y;
        if (X.Length != 30) {
            X = GetRegKeyLM("regkey");
        }

        if (X.Length != 30) {
            X = string.Empty;
        }

        if (new System.DateTime() == globals.LicenceValidate(X)) {
            return string.Empty;
        }

        return X;
    }

    // Use this for initialization
    void Start () {
        inputTermsLic.text = GetPkgLic();
    }

    /// <summary>
    /// Maps message numbers 1 to 9 to text in languages 1, 2 and 3 and writes it to both
    /// instruction fields. Any other language or message number clears both fields.
    /// </summary>
    void SetInstructionText(int iMessage) {
        string sText = string.Empty;

        if (globals.iSettingsLanguage == 1) {
            switch (iMessage) {
                case 1:
                    sText = "Odotetaan vastausta palvelimelta..";
                    break;
                case 2:
                    sText = "Palvelimeen ei saatu yhteyttä. Tarkista verkkoyhteys ja yritä myöhemmin uudestaan";
                    break;
                case 3:
                    sText = "Aktivointikoodi oikein";
                    break;
                case 4:
                    sText = "Virheellinen aktivointikoodi";
                    break;
                case 5:
                    sText = "Syötä sähköpostiisi saama henkilökohtainen aktivointikoodi";
                    break;
                case 6:
                    sText = "Sähköpostiosoitetta ei ole liitetty lisenssiin";
                    break;
                case 7:
                    sText = "Tarkista sähköpostiosoite";
                    break;
                case 8:
                    sText = "Aktivoi ohjelma syöttämällä sähköpostiosoitteesi alla olevaan kenttään";
                    break;
                case 9:
                    sText = "Too many activations";
                    break;
                default:
                    sText = string.Empty;
                    break;
            }
        }

        if (globals.iSettingsLanguage == 2) {
            switch (iMessage) {
                case 1:
                    sText = "Awaiting response from server.";
                    break;
                case 2:
                    sText = "Failed to connect to server. Check your network connection and try again later.";
                    break;
                case 3:
                    sText = "Correct activation code";
                    break;
                case 4:
                    sText = "Incorrect activation code";
                    break;
                case 5:
                    sText = "Enter the personal activation code sent to you via email";
                    break;
                case 6:
                    sText = "The email address has not been linked to the licence";
                    break;
                case 7:
                    sText = "Check the email address";
                    break;
                case 8:
                    sText = "Enter your email address to activate program";
                    break;
                case 9:
                    sText = "Too many activations";
                    break;
                default:
                    sText = string.Empty;
                    break;
            }
        }

        if (globals.iSettingsLanguage == 3) {
            switch (iMessage) {
                case 1:
                    sText = "Väntar på svar från servern.";
                    break;
                case 2:
                    sText = "Kan inte ansluta till servern. Kontrollera nätverksanslutningen och försök på nytt senare.";
                    break;
                case 3:
                    sText = "Aktiveringskoden är korrekt";
                    break;
                case 4:
                    sText = "Felaktig aktiveringskod";
                    break;
                case 5:
                    sText = "Ange den personliga aktiveringskoden som du har fått i e-postfältet";
                    break;
                case 6:
                    sText = "Ingen e-postadress har kopplats till licensen";
                    break;
                case 7:
                    sText = "Kontrollera e-postadress";
                    break;
                case 8:
                    sText = "Aktivera programmet genom att ange din e-postadress i nedanstående fält.";
                    break;
                case 9:
                    sText = "Too many activations";
                    break;
                default:
                    sText = string.Empty;
                    break;
            }
        }

        txtInstructionsP.text = sText;
        txtInstructionsL.text = sText;
    }
    // Update is called once per frame

    int iStatePrev;
    /// <summary>
    /// Starts at 0, so the first frame counts as a language change, returning to the email step
    /// with message 8.
    /// </summary>
    int iLanguagePrev;

    void Update() {
        // Registration panels appear only after the terms toggle is on. Personal licencing shows
        // both email panels; otherwise the licence panel is shown.
        if (tglAccept.isOn) {
            if (globals.bPersonalLicencing) {
                goEmailRegL.SetActive(true);
                goEmailRegP.SetActive(true);
                goLicenseReg.SetActive(false);
            } else {
                goEmailRegL.SetActive(false);
                goEmailRegP.SetActive(false);
                goLicenseReg.SetActive(true);
            }
        } else {
            if (globals.bPersonalLicencing) {
                goEmailRegL.SetActive(false);
                goEmailRegP.SetActive(false);
                goLicenseReg.SetActive(false);
            } else {
                goEmailRegL.SetActive(false);
                goEmailRegP.SetActive(false);
                goLicenseReg.SetActive(false);
            }
        }

        // Edits in either email field set the same toggles and buttons, so both sets show the same
        // validity. An invalid non-empty address shows message 7, and a valid one shows message 8
        // only during the email step.
        if (inputEmail.text != sEmailPrev) {
            sEmailPrev = inputEmail.text;

            if (globals.IsEmail(sEmailPrev)) {
                tglEmailOk.isOn = true;
                btnEmailConfirm.interactable = true;
                tglEmailOkP.isOn = true;
                btnEmailConfirmP.interactable = true;
                if (iState == 1) {
                    SetInstructionText(8);
                }
            } else {
                tglEmailOk.isOn = false;
                btnEmailConfirm.interactable = false;
                tglEmailOkP.isOn = false;
                btnEmailConfirmP.interactable = false;
                if (inputEmail.text.Length > 0) {
                    SetInstructionText(7);
                }
            }
        }

        if (inputEmailP.text != sEmailPrevP) {
            sEmailPrevP = inputEmailP.text;

            if (globals.IsEmail(sEmailPrevP)) {
                tglEmailOk.isOn = true;
                btnEmailConfirm.interactable = true;
                tglEmailOkP.isOn = true;
                btnEmailConfirmP.interactable = true;
                if (iState == 1) {
                    SetInstructionText(8);
                }
            } else {
                tglEmailOk.isOn = false;
                btnEmailConfirm.interactable = false;
                tglEmailOkP.isOn = false;
                btnEmailConfirmP.interactable = false;
                if (inputEmailP.text.Length > 0) {
                    SetInstructionText(7);
                }
            }
        }

        // Status replies map to messages: 4 is a wrong code, 5 means the PIN was sent and moves to
        // the PIN step, 3 is an email not linked, and 7 is too many activations. Any other reply
        // is shown after "Error:".
        if (iServerResponsePrev != iServerResponse) {
            if (iServerResponse == 2) {
                SetInstructionText(1);
            }
            if (iServerResponse == 3) {
                SetInstructionText(2);
            }
            if (iServerResponse == 1) {
                if ("status:pinok" == sServerResponseMessage) {
                    SetInstructionText(3);
                    AcceptTerms();
                } else if ("status:4" == sServerResponseMessage) {
                    SetInstructionText(4);
                } else if ("status:5" == sServerResponseMessage) {
                    SetInstructionText(5);
                    iState = 2;
                } else if ("status:3" == sServerResponseMessage) {
                    SetInstructionText(6);
                } else if ("status:7" == sServerResponseMessage) {
                    SetInstructionText(9);
                } else {
                    txtInstructionsP.text = "Error:" + sServerResponseMessage;
                    txtInstructionsL.text = "Error:" + sServerResponseMessage;
                }
            }

            iServerResponsePrev = iServerResponse;
        }

        // A PIN is sent automatically as soon as it reaches six characters, and any other length
        // clears the PIN toggle. Example: typing the sixth digit sends it, and deleting one
        // unchecks the toggle.
        if (sPinPrev != inputPin.text) {
            if (6 == inputPin.text.Length) {
                ConfirmPin();
            } else {
                tglPinOk.isOn = false;
            }

            sPinPrev = inputPin.text;
        }

        if (sPinPrevP != inputPinP.text) {
            if (6 == inputPinP.text.Length) {
                ConfirmPinP();
            } else {
                tglPinOkP.isOn = false;
            }

            sPinPrevP = inputPinP.text;
        }

        if (globals.iSettingsLanguage != iLanguagePrev) {
            iLanguagePrev = globals.iSettingsLanguage;
            iState = 1;
            SetInstructionText(8);
        }

        // State 1 shows the email fields and hides the PIN fields in both sets; state 2 does the
        // reverse.
        if (iState != iStatePrev) {
            if (iState == 1) {
                goPinP.SetActive(false);
                goEmailP.SetActive(true);

                goPinL.SetActive(false);
                goEmailL.SetActive(true);
            }
            if (iState == 2) {
                goPinP.SetActive(true);
                goEmailP.SetActive(false);

                goPinL.SetActive(true);
                goEmailL.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Swaps the registration content for the expired-licence content before asking the server for
    /// a refreshed licence.
    /// </summary>
    public void UpdateLicense(string sLic) {
        goContentRegister.SetActive(false);
        goContentExpired.SetActive(true);
        StartCoroutine(UpdateLicenseTask(sLic));
    }

    /// <summary>
    /// On a "lic:" reply, the new code is validated. A default date means invalid and program state
    /// 1. A past end date also gives state 1, shows the buy button and initializes in-app
    /// purchases, with the message then chosen by globals.bValidSubscription as read right after
    /// IapInit. Otherwise settings are flagged for save and load and the state becomes 4. A reply
    /// without "lic:" shows its text and sets state 1, while a network error leaves the program
    /// state unchanged.
    /// </summary>
    IEnumerator UpdateLicenseTask(string sLic) {
        iServerResponse = 2;

        string sUrl = "https://admin.mivilor.example/public/register_lic.php?action=refresh" + "&lic=" + WWW.EscapeURL(sLic);
        txtLicEndMessage.text = "Otetaan yhteys palvelimeen";
        goButtonBuy.SetActive(false);
        UnityWebRequest www = UnityWebRequest.Get(sUrl);
        yield return www.Send();

        if (www.isNetworkError || www.isHttpError) {
            txtLicEndMessage.text = "Yhteyttä palvelimeen ei saatu tarkista verkkoyhteys ja yritä uudestaan (" + www.error + ")";
            Debug.Log(www.error);
        } else {
            string sLicResult = string.Empty;
            sLicResult = www.downloadHandler.text;
            if ("lic:" == sLicResult.Substring(0, 4)) {
                globals.sSettingsLicCode = sLicResult.Substring(4, 30);
                DateTime dLicEnd = globals.LicenceValidate(globals.sSettingsLicCode);
                if (new System.DateTime() == dLicEnd) {
                    globals.iProgramState = 1;
                    txtLicEndMessage.text = "Invalid License";
                } else if (DateTime.Now > dLicEnd) {
                    globals.iProgramState = 1;
                    txtLicEndMessage.text = "Ohjelman käyttöoikeus on päättynyt. Ota ohjelma käyttöösi hintaan 1.99e/kk";
                    goButtonBuy.SetActive(true);

                    Iap.IapInit();
                    if (globals.bValidSubscription) {
                        txtLicEndMessage.text = "tilaus voimassa";
                    } else {
                        txtLicEndMessage.text = "tilaus ei ole voimassa";
                    }
                } else {
                    txtLicEndMessage.text = "Lisenssi uusittu";
                    globals.bSettingsNeedSave = true;
                    globals.bSettingsNeedLoad = true;

                    globals.iProgramState = 4;
                }
            } else {
                sServerResponseMessage = www.downloadHandler.text;
                globals.iProgramState = 1;
                txtLicEndMessage.text = sServerResponseMessage;
            }
        }
    }

    public void OrderClick() {
        OpenWebStore();
    }

    /// <summary>
    /// Opens the web store in the browser and then quits the application.
    /// </summary>
    public void OpenWebStore() {
        Application.OpenURL("https://store.mivilor.example");
        Application.Quit();
    }

    // Subscription

    public void PurchaseSucceed(string sTrxId) {
        StartCoroutine(PurchaseSucceedTask(sTrxId));
    }

    /// <summary>
    /// Sends the purchase transaction id with the current licence code. A "lic:" reply replaces the
    /// code, flags settings for save and load, and moves to state 4. Any other reply shows the
    /// failure text and brings the buy button back, while a network error leaves it hidden.
    /// </summary>
    IEnumerator PurchaseSucceedTask(string sTrxId) {
        string sUrl = "https://admin.mivilor.example/public/register_lic.php?action=subscribe" + "&trxid=" + WWW.EscapeURL(sTrxId) + "&lic=" + WWW.EscapeURL(globals.sSettingsLicCode);
        txtLicEndMessage.text = "Otetaan yhteys palvelimeen";
        goButtonBuy.SetActive(false);
        UnityWebRequest www = UnityWebRequest.Get(sUrl);
        yield return www.Send();

        if (www.isNetworkError || www.isHttpError) {
            txtLicEndMessage.text = "Yhteyttä palvelimeen ei saatu tarkista verkkoyhteys ja yritä uudestaan (" + www.error + ")";
            Debug.Log(www.error);
        } else {
            string sLicResult = string.Empty;
            sLicResult = www.downloadHandler.text;
            if ("lic:" == sLicResult.Substring(0, 4)) {
                globals.sSettingsLicCode = sLicResult.Substring(4, 30);
                txtLicEndMessage.text = "Lisenssi uusittu";
                globals.bSettingsNeedSave = true;
                globals.bSettingsNeedLoad = true;
                globals.iProgramState = 4;
            } else {
                sServerResponseMessage = www.downloadHandler.text;
                txtLicEndMessage.text = "Tilaaminen epäonnistui. Yritä myöhemmin uudestaan(" + sServerResponseMessage + ")";
                goButtonBuy.SetActive(true);
            }
        }
    }
}
