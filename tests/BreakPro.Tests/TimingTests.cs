/*
 * Checks how timing picks the next video, from favourites taken in turn or from the chosen groups
 * while avoiding recent views, and how skipping or delaying ends the run and stores the next view
 * time.
 */
using UnityEngine;
using Xunit;

public class TimingTests : SceneTest
{
    [Fact]
    public void FavouritesAreTakenInTurnAndWrapAround()
    {
        StartScene();
        foreach (int iVideo in new[] { 101, 202, 303 })
        {
            scGame.Get<favourites>().AddFav(iVideo);
        }
        globals.iRandomSettings = 1;
        // With the position at 1, the next pick is the third favourite, 303; the pick after that
        // wraps around to 101 and leaves the position at 0.
        globals.iRandomPos = 1;

        scGame.Get<timing>().SelectRandomVideo();
        Assert.Equal(303, globals.iSelectedVideo);
        scGame.Get<timing>().SelectRandomVideo();
        Assert.Equal(101, globals.iSelectedVideo);
        Assert.Equal(0, globals.iRandomPos);
    }

    [Fact]
    public void RecentExerciseIsNotChosenAgain()
    {
        StartScene();
        globals.iRandomSettings = 1;    // fewer than three favourites: the groups are used
        globals.iSettingsRandomGroups = (int)globals.enNewRandGroup.ncGroup6;    // group 6: 501..504
        foreach (int iVideo in new[] { 501, 502, 503 })
        {
            scGame.Get<dbUser>().LogView(iVideo, 1);
        }

        scGame.Get<timing>().SelectRandomVideo();

        // With 501 to 503 just viewed, 504 is the only one left, and the group's four videos are
        // counted.
        Assert.Equal(504, globals.iSelectedVideo);
        Assert.Equal(4, globals.iRandomVideoCount);
    }

    [Fact]
    public void DelayAndSkipQuitAndTheNextStartClearsTheDelay()
    {
        StartScene();
        scGame.Get<timing>().SkipNow();
        Assert.True(EngineHost.QuitRequested);

        scGame.Get<timing>().Delay10Min();
        // The delay is stored as about 600 seconds ahead; the 595 lower bound leaves room for
        // seconds that pass during the test.
        long lNext = (int)scGame.sqlUser.QueryGeneric("select nextview from tbl_settings").rows[0]["nextview"];
        Assert.InRange(lNext - globals.ToUnixTime(System.DateTime.Now), 595, 600);

        // The first scene's user connection is closed so that the second scene can open the same
        // database file.
        scGame.sqlUser.Close();
        StartScene();
        // A new start sets nextview back to 0.
        Assert.Equal(0, scGame.sqlUser.QueryGeneric("select nextview from tbl_settings").rows[0]["nextview"]);
    }
}
