/*
 * Drives the exercise browser through its public calls and checks the scene afterwards: the
 * labels, sprites, buttons and download marks a group shows, which exercise ends up selected, and
 * what PlayerPrefs keeps and a second start restores. Favourites reuse the same buttons, so the
 * tests also check their order, how the list refreshes, and the add and remove buttons beside the
 * selected exercise.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BrowserTests : SceneTest
{
    [Fact]
    public void GroupIsShownAndAnExerciseSelected()
    {
        StartScene();
        exloader exBrowser = scGame.Get<exloader>();
        // Only 502 gets a local video file, so of the shown buttons the download mark is expected
        // on button 1 but not on button 2.
        File.WriteAllText(Path.Combine(sDataFolder, "502.mp4"), "video");

        exBrowser.LoadImages(6);
        Assert.Equal("Katse sivuille", Text("ExLabel1"));
        Assert.Equal("504_296x296", GameObject.Find("exButton4").GetComponent<Button>().image.sprite.name);
        Assert.False(Shown("exButton5"));
        Assert.True(Shown("imgDownload1"));
        Assert.False(Shown("imgDownload2"));
        Assert.True(GameObject.Find("exGroupL6").GetComponent<Toggle>().isOn);
        Assert.Equal(6, PlayerPrefs.GetInt("LastGroup"));

        exBrowser.exClick(3);
        Assert.Equal(503, globals.iSelectedVideo);
        Assert.True(Shown("exButton3Play"));
        // Hovering moves the selection as clicking does: the play button leaves button 3, and the
        // choice, 2, is saved as LastEx.
        exBrowser.hoverButtonsOn(2);
        Assert.Equal(502, globals.iSelectedVideo);
        Assert.False(Shown("exButton3Play"));
        Assert.Equal(2, PlayerPrefs.GetInt("LastEx"));

        // A new language needs one frame before the labels are redrawn, and the selected exercise
        // stays 502.
        globals.iSettingsLanguage = 2;
        Frames(1);
        Assert.Equal("Looking side to side", Text("ExLabel1"));
        Assert.Equal("START VIDEO", Text("exButtonPlayLabel1"));
        Assert.Equal(502, globals.iSelectedVideo);
    }

    [Fact]
    public void LastGroupAndExerciseAreRememberedOnTheNextStart()
    {
        StartScene();
        scGame.Get<exloader>().LoadImages(4);
        scGame.Get<exloader>().hoverButtonsOn(3);
        // Both databases are closed and the globals reset so that the second StartScene begins
        // afresh, and the PlayerPrefs file in the data folder carries group 4 and exercise 3 over.
        scGame.sqlUser.Close();
        scGame.sqlCompany.Close();
        ResetGlobals();
        StartScene();

        Assert.Equal("Yläselän lämmitys", Text("ExLabel1"));
        Assert.Equal(603, globals.iSelectedVideo);
        Assert.True(Shown("exButton3Play"));
    }

    [Fact]
    public void FavouritesAreListedInOrderAndRefreshedOnReturn()
    {
        StartScene();
        exloader exBrowser = scGame.Get<exloader>();
        // Favourites are expected in the order they were added, 305 before 101, with the third
        // button hidden because only two are listed.
        scGame.Get<favourites>().AddFav(305);
        scGame.Get<favourites>().AddFav(101);

        exBrowser.ShowFavourites(false);
        Assert.Equal("Lantion pyöritys", Text("ExLabel1"));
        Assert.Equal("Olkapäiden pyöritys", Text("ExLabel2"));
        Assert.False(Shown("exButton3"));
        exBrowser.exClick(2);
        Assert.Equal(101, globals.iSelectedVideo);

        scGame.Get<favourites>().RmFav(305);
        // The list is refreshed after 305 is removed by switching iProgramState away and back,
        // with a frame for each.
        globals.iProgramState = 7;
        Frames(1);
        globals.iProgramState = 3;
        Frames(1);
        Assert.Equal("Olkapäiden pyöritys", Text("ExLabel1"));
        Assert.False(Shown("exButton2"));
    }

    [Fact]
    public void FavouriteButtonsFollowTheSelectedExercise()
    {
        StartScene();
        exloader exBrowser = scGame.Get<exloader>();
        exBrowser.LoadImages(2);
        exBrowser.exClick(3);
        Frames(1);
        Assert.True(Shown("exButton3Fav"));
        Assert.False(Shown("exButton3RmFav"));
        Assert.False(Shown("exButton1Fav"));

        scGame.Get<favourites>().FavSelected();
        Frames(1);
        Assert.False(Shown("exButton3Fav"));
        Assert.True(Shown("exButton3RmFav"));

        exBrowser.LoadImages(6);
        Frames(1);
        Assert.False(Shown("exButton3Fav"));
        Assert.False(Shown("exButton3RmFav"));
    }
}
