using UnityEngine;
using Xunit;

public class LayoutTests : SceneTest
{
    [Fact]
    public void LargeScreenKeepsTheLayout()
    {
        StartScene();
        areaScaler asScaler = scGame.Get<areaScaler>();

        Assert.False(globals.bGuiSmallScreen);
        // Starting the scene is expected to set the frame rate to 30.
        Assert.Equal(30, Application.targetFrameRate);
        // Expanding widens the middle area from -300 to -35 and hides the group list, and
        // shrinking restores both.
        Assert.Equal(-300f, asScaler.exArea.sizeDelta.x);
        asScaler.expandMiddleArea();
        Assert.Equal(-35f, asScaler.exArea.sizeDelta.x);
        Assert.False(asScaler.exGroups.activeSelf);
        asScaler.shrinkMiddleArea();
        Assert.Equal(-300f, asScaler.exArea.sizeDelta.x);
        Assert.True(asScaler.exGroups.activeSelf);

        // In the large layout the scales stay at 1, the settings' left part sits at -255, and the
        // terms use their landscape top.
        Assert.Equal(1f, scGame.Get<gui_topbar>().transform.localScale.x);
        Assert.Equal(1f, scGame.Get<gui_bg>().goBg.transform.localScale.x);
        Assert.Equal(14, scGame.Get<gui_programs_groups>().txtGroup1.fontSize);
        Assert.False(scGame.Get<gui_programsP>().goGroupsP.activeSelf);
        Assert.Equal(-255f, scGame.Get<gui_settings>().goLeft.transform.localPosition.x);
        Assert.False(scGame.Get<gui_help>().goFeedback.activeSelf);
        Assert.True(scGame.Get<gui_terms>().goTopL.activeSelf);
    }

    [Fact]
    public void SmallScreenInPortrait()
    {
        // The height is greater than the width, so the scene starts in portrait.
        Screen.SetResolution(720, 1280, true);
        StartScene();

        Assert.True(globals.bGuiSmallScreen);
        Assert.Equal(-450f, scGame.Get<areaScaler>().exArea.sizeDelta.x);
        Assert.Equal(3f, scGame.Get<gui_topbar>().transform.localScale.x);
        Assert.Equal(3f, scGame.Get<gui_mainmenu>().transform.localScale.x);
        Assert.Equal(20f, scGame.Get<gui_mainmenu>().layout.spacing);
        Assert.Equal(2.5f, scGame.Get<gui_bg>().goBg.transform.localScale.x);
        Assert.Equal(216f, scGame.Get<gui_menuplayer>().rtStop.position.x);
        Assert.False(scGame.Get<gui_menuplayer>().goVolume.activeSelf);
        Assert.Equal(0.95f, scGame.Get<gui_programs>().transform.localScale.y);
        Assert.Equal(1000f, scGame.Get<gui_programsP>().rtExArea.transform.localPosition.y);
        Assert.True(scGame.Get<gui_programsP>().goTabsSmallP.activeSelf);
        Assert.Equal(35, scGame.Get<gui_programs_groups>().txtGroup1.fontSize);
        Assert.Equal(2.5f, scGame.Get<gui_statistics>().goContent.transform.localScale.x);
        Assert.Equal(4f, scGame.Get<gui_settings>().goContent.transform.localScale.x);
        Assert.Equal(-40f, scGame.Get<gui_help>().rtHelp.anchoredPosition.y);
        Assert.True(scGame.Get<gui_terms>().goTopP.activeSelf);
        Assert.False(scGame.Get<gui_terms>().goTopL.activeSelf);

        // Both flags take effect on the next frame: the favourites view is expected to move the
        // exercise area from 1000 to 1650, and personal licencing to show the feedback part.
        globals.bFavouritesView = true;
        globals.bPersonalLicencing = true;
        Frames(1);
        Assert.Equal(1650f, scGame.Get<gui_programsP>().rtExArea.transform.localPosition.y);
        Assert.True(scGame.Get<gui_help>().goFeedback.activeSelf);
    }

    [Fact]
    public void SmallScreenInLandscape()
    {
        // The width is greater than the height, so this is the small layout in landscape, with
        // smaller scales than portrait, for example 2 against 3 for the top bar.
        Screen.SetResolution(1280, 720, true);
        StartScene();

        Assert.True(globals.bGuiSmallScreen);
        Assert.Equal(2f, scGame.Get<gui_topbar>().transform.localScale.x);
        Assert.Equal(48f, scGame.Get<gui_mainmenu>().layout.spacing);
        Assert.Equal(1.5f, scGame.Get<gui_bg>().goBg.transform.localScale.x);
        Assert.Equal(824f, scGame.Get<gui_menuplayer>().rtMute.localPosition.x);
        Assert.Equal(0.15f, scGame.Get<gui_menuplayer>().goSeekBar.GetComponent<RectTransform>().anchorMin.x);
        Assert.Equal(715f, scGame.Get<gui_programs_groups>().goTabs.transform.localPosition.x);
        Assert.Equal(-450f, scGame.Get<gui_programsP>().rtExArea.sizeDelta.x);
        Assert.True(scGame.Get<gui_programsP>().goTabs.activeSelf);
        Assert.Equal(1f, scGame.Get<gui_statistics>().goContent.transform.localScale.x);
        Assert.True(scGame.Get<gui_terms>().goTopL.activeSelf);
    }
}
