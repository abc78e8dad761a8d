/*
 * Starts the scene on an empty data folder and checks the defaults it creates and the first
 * exercise group it shows.
 */
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void NewDataFolderStartsWithDefaultsAndShowsGroupOne()
    {
        StartScene();

        Assert.Equal(1, globals.iSettingsLanguage);
        // A new user code is generated on first start, 32 characters long.
        Assert.Equal(32, globals.sSettingsUserCode.Length);
        Assert.Equal("8.00", globals.sSettingsTimingBegin);
        Assert.Equal("Olkapäiden pyöritys", Text("ExLabel1"));
        Assert.Equal("Niskan stabilointi", Text("ExLabel9"));
        // Group one shows nine exercise labels, and no tenth button exists.
        Assert.Null(UnityEngine.GameObject.Find("exButton10"));
        Assert.Equal("LIIKEOSIOT", scGame.Get<translator_programs>().tabGroups.text);
    }
}
