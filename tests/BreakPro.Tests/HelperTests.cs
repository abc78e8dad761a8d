/*
 * Checks the scene's small UI helpers: mirrors and toggles that follow a source, the tooltip,
 * scroll passing from a child to the main scroll view, own-group toggles, subtitles read from the
 * user database, and the clipboard property. Each test sets its inputs directly on the components.
 * Where a helper works per frame, the test runs one frame before asserting.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HelperTests : SceneTest
{
    [Fact]
    public void MirrorsAndTogglesFollowTheirSource()
    {
        StartScene();
        gui_text_mirror tmText = scGame.Get<gui_text_mirror>();
        gui_toggle_mirror tmToggle = scGame.Get<gui_toggle_mirror>();
        tmText.txtSource.text = "7 pv";
        tmToggle.tglSource.isOn = true;
        scGame.Get<btnSync>().setOn();
        scGame.Get<tglActivate>().SetSelected();
        scGame.Get<buttonTextChanger>().GetComponent<Toggle>().isOn = true;
        scGame.Get<subButtonChanger>().toggle.isOn = true;
        scGame.Get<toggleHider>().tgl.isOn = true;
        // One frame lets each helper copy or react to the values set above.
        Frames(1);

        Assert.Equal("7 pv", tmText.txtTarget.text);
        Assert.True(tmToggle.tglTarget.isOn);
        Assert.True(scGame.Get<btnSync>().GetComponent<Toggle>().isOn);
        Assert.True(scGame.Get<tglActivate>().tglToggle.isOn);
        // With its toggle on, the text's red channel is expected at 0, and at 1 once the toggle is
        // off.
        Assert.Equal(0f, scGame.Get<buttonTextChanger>().txt.color.r);
        Assert.Same(scGame.Get<subButtonChanger>().firstImage, scGame.Get<subButtonChanger>().myButton.sprite);
        Assert.True(scGame.Get<toggleHider>().GetComponent<Image>().enabled);

        tmToggle.tglSource.isOn = false;
        scGame.Get<buttonTextChanger>().GetComponent<Toggle>().isOn = false;
        scGame.Get<subButtonChanger>().toggle.isOn = false;
        scGame.Get<toggleHider>().tgl.isOn = false;
        Frames(1);

        Assert.False(tmToggle.tglTarget.isOn);
        Assert.Equal(1f, scGame.Get<buttonTextChanger>().txt.color.r);
        Assert.Same(scGame.Get<subButtonChanger>().secondImage, scGame.Get<subButtonChanger>().myButton.sprite);
        Assert.False(scGame.Get<toggleHider>().GetComponent<Image>().enabled);
    }

    [Fact]
    public void TooltipAndScrollPassing()
    {
        StartScene();
        Tooltip ttTip = scGame.Get<Tooltip>();
        Assert.False(ttTip.gameObject.activeSelf);
        ttTip.TooltipShow();
        Assert.True(ttTip.gameObject.activeSelf);
        ttTip.TooltipHide();
        Assert.False(ttTip.gameObject.activeSelf);

        scrollpass spPass = scGame.Get<scrollpass>();
        spPass.OnBeginDrag(new PointerEventData());
        spPass.OnDrag(new PointerEventData { delta = new Vector2(0, -50) });
        spPass.OnEndDrag(new PointerEventData());
        spPass.OnDrag(new PointerEventData { delta = new Vector2(0, -50) });
        Assert.Equal(0.5f, spPass.MainScroll.verticalNormalizedPosition, 3);
        // A scroll delta of 20 is expected to raise the position by 0.2, from 0.5 to 0.7, and a
        // precision of 3 digits allows for float rounding.
        spPass.OnScroll(new PointerEventData { scrollDelta = new Vector2(0, 20) });
        Assert.Equal(0.7f, spPass.MainScroll.verticalNormalizedPosition, 3);
    }

    [Fact]
    public void LastSelectedOwnGroupStaysSelected()
    {
        StartScene();
        settingsOwnGroups sgGroups = scGame.Get<settingsOwnGroups>();
        sgGroups.tglGroup3.isOn = true;
        Frames(1);
        // While group 3 is the only one on it cannot be switched off; a second selected group
        // makes both interactable again.
        Assert.False(sgGroups.tglGroup3.interactable);

        sgGroups.tglGroup12.isOn = true;
        Frames(1);
        Assert.True(sgGroups.tglGroup3.interactable);
        Assert.True(sgGroups.tglGroup12.interactable);
    }

    [Fact]
    public void SubtitlesOfTheVideoInTheLanguageAreShown()
    {
        StartScene();
        // For the selected video only the two rows with 101 and 1 in their first two columns are
        // expected; 'Hello' and video 102's row are left out.
        scGame.sqlUser.QueryGeneric("INSERT INTO tbl_srt VALUES (101, 1, 0, 2000, 'Hei'), (101, 2, 0, 2000, 'Hello'),"
            + " (101, 1, 2000, 4000, 'Aloitetaan'), (102, 1, 0, 1000, 'Toinen')");
        globals.iSelectedVideo = 101;

        scGame.Get<dbSrt>().LoadSrt();

        Assert.Equal(2, globals.iSubtitleRows);
        Assert.Equal("Aloitetaan", globals.srt_subtitles[1]);
        Assert.Equal(2000, globals.srt_begin[1]);
        Assert.Equal(4000, globals.srt_end[1]);
        // Each subtitle is followed by a newline in the output text.
        Assert.Equal("Hei\nAloitetaan\n", scGame.Get<dbSrt>().outputText.text);

        // A long video: every one of its subtitles is read.
        scGame.sqlUser.QueryGeneric("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 250)"
            + " INSERT INTO tbl_srt SELECT 102, 1, i * 1000, i * 1000 + 900, 'Rivi ' || i FROM n");
        globals.iSelectedVideo = 102;
        scGame.Get<dbSrt>().LoadSrt();
        Assert.Equal(251, globals.iSubtitleRows);
        Assert.Equal("Rivi 250", globals.srt_subtitles[250]);
    }

    [Fact]
    public void ClipboardIsTheEnginesCopyBuffer()
    {
        ClipboardHelper.clipBoard = "BREAK PRO";
        Assert.Equal("BREAK PRO", ClipboardHelper.clipBoard);
    }
}
