using System.IO;
using Mono.Data.Sqlite;
using Xunit;

public class CompanyReportTests : NetworkTest
{
    [Fact]
    public void CompanyDatabaseIsDownloadedAndItsFiguresShown()
    {
        StartScene();
        statistics stStatistics = scGame.Get<statistics>();
        globals.iProgramState = 5;
        Frames(1);

        // The company's database, named after the licence code's first 20 characters.
        string sCompanyDb = Path.Combine(sDataFolder, "made.db");
        using (SqliteConnection sqlCompany = new SqliteConnection("Data Source=" + sCompanyDb))
        {
            sqlCompany.Open();
            SqliteCommand sqlCommand = sqlCompany.CreateCommand();
            sqlCommand.CommandText = "CREATE TABLE tbl_views (timestamp INTEGER, video, status, userkey);"
                + "INSERT INTO tbl_views VALUES (strftime('%s','now') - 60, 101, 1, 'anna');"
                + "INSERT INTO tbl_views VALUES (strftime('%s','now') - 50, 102, 1, 'anna');"
                + "INSERT INTO tbl_views VALUES (strftime('%s','now') - 40, 101, 1, 'bert');"
                + "INSERT INTO tbl_views VALUES (strftime('%s','now') - 30, 0, 3, 'bert');";
            sqlCommand.ExecuteNonQuery();
        }
        ServeFile("static/ACMECORPORATION00001.db", File.ReadAllBytes(sCompanyDb));
        globals.sSettingsLicCode = "ACMECORPORATION000010000000000";

        stStatistics.GetCompanyReport();
        Assert.Equal("-", stStatistics.txtUsers.text);
        FramesUntil(() => stStatistics.txtUsers.text != "-");

        Assert.Equal("2", stStatistics.txtUsers.text);
        Assert.Equal("3", Text("txtStatTotal"));
        Assert.Equal("1", Text("txtStatDays"));
        Assert.Equal("3,0", Text("txtStatAvg").Replace('.', ','));
    }
}
