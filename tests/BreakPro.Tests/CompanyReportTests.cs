/*
 * Checks that the statistics view fetches the company's view database from the report server
 * without blocking frames, then shows figures worked out from it. A raw TcpListener plays the
 * server so that the test decides when the answer goes out. The request is checked and held while
 * frames run, and the database file is written back as an HTTP response only after the event is
 * set.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

public class CompanyReportTests : NetworkTest
{
    [Fact]
    public async Task CompanyDatabaseIsDownloadedAndItsFiguresShown()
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
            // All four rows fall within the last minute, so on one day, and the expected figures
            // fit them: two userkeys, anna and bert, and three rows of status 1, which averages 3
            // a day.
            sqlCommand.CommandText = "CREATE TABLE tbl_views (timestamp INTEGER, video, status, userkey);"
                + "INSERT INTO tbl_views VALUES (strftime('%s','now') - 60, 101, 1, 'anna');"
                + "INSERT INTO tbl_views VALUES (strftime('%s','now') - 50, 102, 1, 'anna');"
                + "INSERT INTO tbl_views VALUES (strftime('%s','now') - 40, 101, 1, 'bert');"
                + "INSERT INTO tbl_views VALUES (strftime('%s','now') - 30, 0, 3, 'bert');";
            sqlCommand.ExecuteNonQuery();
        }
        globals.sSettingsLicCode = "ACMECORPORATION000010000000000";

        // A report server that answers only when the test lets it: the frames go on meanwhile.
        TcpListener tlSlow = new TcpListener(IPAddress.Loopback, 0);
        tlSlow.Start();
        // Port 0 lets the system pick a free port, and the variable points the game at it.
        Environment.SetEnvironmentVariable("BREAKPRO_SERVER", "http://127.0.0.1:" + ((IPEndPoint)tlSlow.LocalEndpoint).Port);
        ManualResetEvent mreAnswer = new ManualResetEvent(false);
        bool bAnswered = false;
        Task tServer = Task.Run(() =>
        {
            using (TcpClient tcClient = tlSlow.AcceptTcpClient())
            {
                NetworkStream nsClient = tcClient.GetStream();
                StreamReader srRequest = new StreamReader(nsClient);
                // The licence code's first 20 characters are ACMECORPORATION followed by 00001,
                // which is the file name requested here.
                Assert.Equal("GET /static/ACMECORPORATION00001.db HTTP/1.1", srRequest.ReadLine());
                // The headers are read up to the blank line that ends the request before anything
                // is answered.
                while (srRequest.ReadLine() != string.Empty) { }
                // The wait lasts at most five seconds, so the server still answers if the event is
                // never set.
                mreAnswer.WaitOne(5000);
                bAnswered = true;
                byte[] abReport = File.ReadAllBytes(sCompanyDb);
                byte[] abHead = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + abReport.Length + "\r\n\r\n");
                nsClient.Write(abHead, 0, abHead.Length);
                nsClient.Write(abReport, 0, abReport.Length);
            }
        });

        stStatistics.GetCompanyReport();
        // GetCompanyReport must return before the server answers, otherwise bAnswered would
        // already be true.
        Assert.False(bAnswered);
        EngineHost.Run(3);    // the figures wait for the report, past their two seconds
        Assert.Equal("-", stStatistics.txtUsers.text);
        mreAnswer.Set();
        FramesUntil(() => stStatistics.txtUsers.text != "-");
        // Awaiting the task rethrows any assertion that failed on the server thread.
        await tServer;
        tlSlow.Stop();

        Assert.Equal("2", stStatistics.txtUsers.text);
        Assert.Equal("3", Text("txtStatTotal"));
        Assert.Equal("1", Text("txtStatDays"));
        // Points become commas so that the check does not depend on the culture's decimal
        // separator.
        Assert.Equal("3,0", Text("txtStatAvg").Replace('.', ','));
    }
}
