/*
 * Checks the statistics view, which reads logged views from the user database and draws one bar
 * per day or per week along with totals. Each test starts the scene, puts in or logs views, then
 * reads bar objects and labels by name.
 */
using UnityEngine;
using Xunit;

public class StatisticsTests : SceneTest
{
    static string Number(string sName)
    {
        // Numbers are compared with a dot, whatever decimal separator the current culture gives.
        return Text(sName).Replace(',', '.');
    }

    [Fact]
    public void FirstQueryShowsTheLastSevenDays()
    {
        StartScene();
        // Two views fall within the last minute and one falls three days back, all on video 101.
        foreach (int iAgo in new[] { 60, 50, 3 * 86400 })
        {
            scGame.sqlUser.QueryGeneric("INSERT INTO tbl_views(timestamp, video, status) VALUES(strftime('%s','now') - ?, 101, 1)", iAgo);
        }

        // Setting program state 5 and running one frame is expected to draw the default seven-day
        // chart.
        globals.iProgramState = 5;
        Frames(1);

        // Bars 0 to 6 exist for seven days, and none exists past that.
        Assert.True(Shown("Bar (6)"));
        Assert.False(Shown("Bar (7)"));
        Assert.Equal("2.0", Number("labStat1"));
        Assert.Equal("1.0", Number("labStat3"));
        // Today's two views are the largest count, so today's bar is drawn at full height.
        Assert.Equal(1f, GameObject.Find("Bar (6)").transform.localScale.y);
        Assert.Equal("3", Text("txtStatTotal"));
        Assert.Equal("2", Text("txtStatDays"));
        // Three views spread over two days with views give an average of 3 / 2 = 1.5.
        Assert.Equal("1.5", Number("txtStatAvg"));
        Assert.Equal(System.DateTime.Now.Day + "\n" + System.DateTime.Now.Month, Text("BarLabel (6)"));
    }

    [Fact]
    public void LoggedViewsAreCountedByTheirUser()
    {
        StartScene();
        dbUser dbViews = scGame.Get<dbUser>();
        dbViews.LogView(101, 1);
        dbViews.LogView(102, 1);
        long lNow = globals.ToUnixTime(System.DateTime.Now);

        // Two logged views by the same user inside a two-minute window are expected to count as 1.
        Assert.Equal(1, dbViews.QueryUserCount(lNow - 60, lNow + 60));
    }

    [Fact]
    public void LongRangeIsShownInWeeks()
    {
        StartScene();
        statistics stStatistics = scGame.Get<statistics>();
        // The range spans ten weeks counting both ends, so bars 0 to 9 are drawn, and the second
        // label is the day and month one week after the begin date.
        stStatistics.txtBegin.text = "1.1.2026";
        stStatistics.txtEnd.text = "11.3.2026";

        stStatistics.GetPersonalReport();

        Assert.True(Shown("Bar (9)"));
        Assert.False(Shown("Bar (10)"));
        Assert.Equal("8\n1", Text("BarLabel (1)"));

        // A date in another format is refused, and the chart stays as it was.
        stStatistics.txtEnd.text = "2026-03-11";
        // Search throws on a date in the other format before it redraws, so bar 9 is still there.
        Assert.Throws<System.FormatException>(() => stStatistics.Search());
        Assert.True(Shown("Bar (9)"));
    }

    [Fact]
    public void EmptyRangeShowsZero()
    {
        StartScene();
        // Thirty days with no views give bars 0 to 29, and every total shows zero; the average
        // then shows "0" with no decimal part.
        scGame.Get<statistics>().SetScale(30);

        Assert.True(Shown("Bar (29)"));
        Assert.Equal("0.0", Number("labStat1"));
        Assert.Equal("0", Text("txtStatTotal"));
        Assert.Equal("0", Text("txtStatDays"));
        Assert.Equal("0", Text("txtStatAvg"));
    }
}
