/*
 * Exercises the terms screen: entering an email, sending a PIN, refreshing a licence, accepting
 * the terms and reading a licence the installer wrote. The tests that talk to the server call a
 * method, run frames until iServerResponse or the program state changes, then run one more frame
 * so the answer reaches the on-screen text.
 */
using Microsoft.Win32;
using UnityEngine;
using Xunit;

public class TermsTests : NetworkTest
{
    /// <summary>
    /// Makes each frame take at least 200 ms, long enough for a server answer to arrive within a
    /// single frame.
    /// </summary>
    class SlowFrame : MonoBehaviour
    {
        void Update()
        {
            System.Threading.Thread.Sleep(200);
        }
    }

    terms StartTerms()
    {
        StartScene();
        return scGame.Get<terms>();
    }

    [Fact]
    public void EmailIsSentAndTheServersAnswerShown()
    {
        terms tmTerms = StartTerms();
        tmTerms.inputEmail.text = "user@example.com";
        Frames(1);
        // One frame after a well-formed address is typed, both confirm buttons turn on.
        Assert.True(tmTerms.btnEmailConfirm.interactable);
        Assert.True(tmTerms.btnEmailConfirmP.interactable);

        tmTerms.ConfirmEmail();
        FramesUntil(() => tmTerms.iServerResponse == 1);
        // This extra frame turns the raw server answer into the instruction text.
        Frames(1);

        Assert.Equal("status:3", tmTerms.sServerResponseMessage);
        Assert.Equal("Sähköpostiosoitetta ei ole liitetty lisenssiin", tmTerms.txtInstructionsL.text);
    }

    [Fact]
    public void TextThatIsNoAddressKeepsConfirmOff()
    {
        terms tmTerms = StartTerms();
        // An address with no dot after the @ leaves the confirm button off and asks the user to
        // check the address.
        tmTerms.inputEmailP.text = "user@example";
        Frames(1);

        Assert.False(tmTerms.btnEmailConfirm.interactable);
        Assert.False(tmTerms.tglEmailOkP.isOn);
        Assert.Equal("Tarkista sähköpostiosoite", tmTerms.txtInstructionsP.text);
    }

    [Fact]
    public void SixCharacterPinIsSentAndRefused()
    {
        terms tmTerms = StartTerms();
        globals.iSettingsLanguage = 2;
        tmTerms.inputEmail.text = "user@example.com";
        tmTerms.ConfirmEmail();
        FramesUntil(() => tmTerms.iServerResponse == 1);
        // A five-character PIN is not sent, so the instruction still shows the earlier email
        // answer, in English because language is 2.
        tmTerms.inputPin.text = "12345";
        Frames(1);
        Assert.Equal("The email address has not been linked to the licence", tmTerms.txtInstructionsL.text);

        // Frames as slow as the server is fast: the answer has come before the frame's routines are resumed.
        new GameObject("SlowFrame").AddComponent<SlowFrame>();
        // Six characters is the length that sends the PIN; the refusal must leave tglPinOk off and
        // the licence code empty.
        tmTerms.inputPin.text = "123456";
        Frames(1);
        FramesUntil(() => tmTerms.iServerResponse == 1);
        Frames(1);

        Assert.Equal("Incorrect activation code", tmTerms.txtInstructionsL.text);
        Assert.False(tmTerms.tglPinOk.isOn);
        Assert.Equal(string.Empty, globals.sSettingsLicCode);
    }

    [Fact]
    public void RefusedLicenceRefreshReturnsToRegistration()
    {
        terms tmTerms = StartTerms();
        globals.iProgramState = 4;

        // From state 4 a refused refresh is expected to drop back to state 1 and show the expired
        // panel, with register and buy hidden.
        tmTerms.UpdateLicense("ACMECORPORATION000010000000000");
        FramesUntil(() => globals.iProgramState == 1);

        Assert.Equal("status:4", tmTerms.txtLicEndMessage.text);
        Assert.True(tmTerms.goContentExpired.activeSelf);
        Assert.False(tmTerms.goContentRegister.activeSelf);
        Assert.False(tmTerms.goButtonBuy.activeSelf);
    }

    [Fact]
    public void AcceptBackAndOrder()
    {
        terms tmTerms = StartTerms();
        globals.sSettingsLicCode = "ACMECORPORATION000010000000000";

        // AcceptTerms moves to state 2, stores the EULA revision in PlayerPrefs and copies the
        // licence into the settings field; one frame then saves it, and a reload reads it back.
        tmTerms.AcceptTerms();
        Assert.Equal(2, globals.iProgramState);
        Assert.Equal(globals.iEulaRev, PlayerPrefs.GetInt("EulaRev"));
        Assert.Equal(globals.sSettingsLicCode, tmTerms.inputSettingsLic.text);
        Frames(1);
        Assert.False(globals.bSettingsNeedSave);
        scGame.Get<dbUser>().LoadSettings();
        Assert.Equal("ACMECORPORATION000010000000000", globals.sSettingsLicCode);

        tmTerms.Back();
        Assert.Equal(0, globals.iProgramState);

        // Ordering opens the store page and asks the engine to quit.
        tmTerms.OrderClick();
        Assert.Equal("https://store.mivilor.example", Application.OpenedUrls[0]);
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void InstallersKeyIsTakenOnlyWhenItIsAValidLicence()
    {
        const string sKey = @"HKEY_CURRENT_USER\SOFTWARE\BREAK PRO\BREAK PRO\";
        Registry.SetValue(sKey, "regkey", "ACMECORPORATION000010000000000");
        try
        {
            // Reading the value back first shows that the registry write worked, so an empty
            // result below comes from the terms code and not from the setup.
            Assert.Equal("ACMECORPORATION000010000000000", Registry.GetValue(sKey, "regkey", null));
            terms tmTerms = StartTerms();
            Assert.Equal(string.Empty, tmTerms.inputTermsLic.text);
            Assert.Equal(string.Empty, tmTerms.GetPkgLic());
        }
        finally
        {
            // The whole subtree is removed in finally, even when an assert fails.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\BREAK PRO");
        }
    }
}
