/*
 * Checks that the translator components rewrite their texts on the frame after iSettingsLanguage
 * changes, with 1 giving Finnish, 2 English and 3 Swedish, and that LicenceValidate returns the
 * default DateTime for strings it refuses.
 */
using System;
using Xunit;

public class TranslationTests : SceneTest
{
    [Fact]
    public void SettingsTextsAndLicenceLineFollowTheLanguage()
    {
        StartScene();
        translator_settings tsSettings = scGame.Get<translator_settings>();
        Assert.Equal("Omat ajat", tsSettings.txtTimingOwn.text);
        Assert.Equal("Virheellinen lisenssiavain", tsSettings.txtLicValid.text);

        // Each language change needs one frame before the texts are rewritten.
        globals.iSettingsLanguage = 2;
        Frames(1);
        Assert.Equal("Customise", tsSettings.txtTimingOwn.text);
        Assert.Equal("Invalid license key", tsSettings.txtLicValid.text);

        globals.iSettingsLanguage = 3;
        Frames(1);
        Assert.Equal("Egna tider", tsSettings.txtTimingOwn.text);
        Assert.Equal("Sön.", tsSettings.txtTimingDaySun.text);
    }

    [Fact]
    public void LicenceValidateRefusesWhatIsNoLicence()
    {
        // This test starts no scene, so Dispose only deletes the data folder and checks no errors.
        Assert.Equal(new DateTime(), globals.LicenceValidate(string.Empty));
        // An empty string, a 29-character string, a string that is refused as it stands and one
        // with non-hex letters all give the default DateTime.
        Assert.Equal(new DateTime(), globals.LicenceValidate("ACMECORPORATION00001FFFF00000"));
        Assert.Equal(new DateTime(), globals.LicenceValidate("ACMECORPORATION00001FFFF000000"));
        Assert.Equal(new DateTime(), globals.LicenceValidate("ACMECORPORATION00001XYZW000000"));
        // Setting the licence code to a refused value leaves dtLicenceValid at its default.
        globals.sSettingsLicCode = "ACMECORPORATION00001FFFF000000";
        Assert.Equal(new DateTime(), globals.dtLicenceValid);
    }

    [Fact]
    public void EveryViewIsTranslated()
    {
        StartScene();
        globals.iSettingsLanguage = 2;
        Frames(1);

        Assert.Equal("Search", scGame.Get<translator_statistics>().txtSearchButton.text);
        translator_help thHelp = scGame.Get<translator_help>();
        // Help images are chosen by sprite name, with a language suffix that changes with the
        // language.
        Assert.Equal("help7_en", thHelp.imgHelp7.sprite.name);
        Assert.StartsWith("In the Statistics section", thHelp.txtHelp7.text);
        Assert.StartsWith("Version: 3.3", thHelp.txtCopyright.text);
        Assert.Equal("Ergonomics", scGame.Get<translator_programs>().exGroup14.text);
        Assert.Equal("GROUPS", scGame.Get<translator_programs>().tabGroupsP.text);
        Assert.Equal("Resistance band", scGame.Get<translator_programs2>().exGroup10.text);
        Assert.Equal("FAVOURITES", scGame.Get<translator_programs2>().tabFavouritesP.text);
        translator_feedback tfFeedback = scGame.Get<translator_feedback>();
        Assert.Equal("Feedback", tfFeedback.txtFeedback.text);
        Assert.Equal("Detail", tfFeedback.txtDetail.text);
        // Dropdown options are checked by index: priority 0 is the lowest level and category 1 is
        // the suggestion option.
        Assert.Equal("Low", tfFeedback.PrioDropdown.options[0]);
        Assert.Equal("Suggestion", tfFeedback.CatDropdown.options[1]);
        translator_player tpPlayer = scGame.Get<translator_player>();
        Assert.Equal("Sound on", tpPlayer.txtTooltipMute.text);
        // The player tooltips follow the state of their toggles, and they change one frame after
        // the toggles are set.
        tpPlayer.tglMute.isOn = true;
        tpPlayer.tglSubtitles.isOn = true;
        Frames(1);
        Assert.Equal("Mute", tpPlayer.txtTooltipMute.text);
        Assert.Equal("Subtitles on", tpPlayer.txtTooltipSubtitles.text);

        globals.iSettingsLanguage = 3;
        Frames(1);
        Assert.Equal("Sök", scGame.Get<translator_statistics>().txtSearchButton.text);
        // After the switch to language 3, objects fetched earlier (thHelp, tfFeedback, tpPlayer)
        // show the new texts too, so the same instances are updated.
        Assert.Equal("help1_se", thHelp.imgHelp1.sprite.name);
        Assert.Equal("Ergonomi", scGame.Get<translator_programs>().exGroup14.text);
        Assert.Equal("Käpp", scGame.Get<translator_programs2>().exGroup9.text);
        Assert.Equal("Respons", tfFeedback.txtFeedback.text);
        Assert.Equal("Hög", tfFeedback.PrioDropdown.options[2]);
        Assert.Equal("Ljud av", tpPlayer.txtTooltipMute.text);
    }
}
