/*
 * Checks that the user settings survive a save and a reload through dbUser, and that a
 * tbl_settings table with the older column set is brought up to date when the scene starts. Each
 * test changes globals, lets frames run so the scene saves them, then reads the values back from
 * the database or from reloaded globals.
 */
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

public class SettingsTests : SceneTest
{
    /// <summary>
    /// Reads one column of the first row of tbl_settings in the user database, so an assertion sees
    /// what was actually written rather than what globals hold.
    /// </summary>
    object Setting(string sColumn)
    {
        return scGame.sqlUser.QueryGeneric("select " + sColumn + " from tbl_settings").rows[0][sColumn];
    }

    [Fact]
    public void StartLogsAndAChangeIsSavedAndLoadsBackTheSame()
    {
        StartScene();
        // Starting the scene is expected to log one row in tbl_views whose status is 3.
        Assert.Equal(3, scGame.sqlUser.QueryGeneric("select status from tbl_views").rows[0]["status"]);
        string sUserKey = globals.sSettingsUserCode;

        globals.iSettingsLanguage = 3;
        globals.iVolume = 40;
        globals.sSettingsOwnTime2 = "12.30";
        globals.sSettingsTimingEnd = "16.00";
        globals.iSettingsDayMask = 96;
        globals.iFavourites[0] = 305;
        globals.iFavourites[1] = 101;
        globals.iFavCount = 2;
        // With bSaveDisable set, the pending save must wait: the flag stays raised and the
        // language column still holds its start value of 1.
        globals.bSaveDisable = true;
        globals.bSettingsNeedSave = true;
        Frames(1);
        Assert.True(globals.bSettingsNeedSave);
        Assert.Equal(1, Setting("language"));

        // Lifting the block lets one frame do the save, which clears bSettingsNeedSave.
        globals.bSaveDisable = false;
        Frames(1);
        Assert.False(globals.bSettingsNeedSave);

        // Wiping globals first means that every value asserted below can only have come from
        // LoadSettings reading the database.
        ResetGlobals();
        scGame.Get<dbUser>().LoadSettings();
        Assert.Equal(3, globals.iSettingsLanguage);
        Assert.Equal(40, globals.iVolume);
        Assert.Equal("12.30", globals.sSettingsOwnTime2);
        Assert.Equal("16.00", globals.sSettingsTimingEnd);
        Assert.Equal(96, globals.iSettingsDayMask);
        Assert.Equal(2, globals.iFavCount);
        Assert.Equal(new[] { 305, 101 }, new[] { globals.iFavourites[0], globals.iFavourites[1] });
        Assert.Equal(sUserKey, globals.sSettingsUserCode);
        // After a load, iFirstTime is expected to be 0.
        Assert.Equal(0, globals.iFirstTime);
    }

    [Fact]
    public void OldDatabaseIsMigrated()
    {
        // The old group flags 1, 6, 10 and 13 are combined into one integer, as the old table
        // stored it.
        int iOldGroups = (int)(globals.enRandGroup.clGroup1 | globals.enRandGroup.clGroup6 | globals.enRandGroup.clGroup10 | globals.enRandGroup.clGroup13);
        using (SqliteConnection sqlOld = new SqliteConnection("Data Source=" + Path.Combine(sDataFolder, "breakpro.db")))
        {
            sqlOld.Open();
            SqliteCommand sqlCommand = sqlOld.CreateCommand();
            sqlCommand.CommandText = "CREATE TABLE tbl_settings (lic, userkey, timing INTEGER, groups INTEGER, favourites, owntime1, owntime2, owntime3, owntime4,"
                + " owntime5, owntime6, owntime7, owntime8, owntimes INTEGER, firsttime INTEGER, language INTEGER, random INTEGER, volume INTEGER,"
                + " pgmstate INTEGER, randompos INTEGER, nextview INTEGER);"
                + "INSERT INTO tbl_settings VALUES ('nolic', 'olduser', 45, " + iOldGroups + ", '', '', '', '', '', '', '', '', '', 0, 0, 2, 0, 100, 0, 0, 0);"
                + "CREATE TABLE tbl_views (timestamp INTEGER, video, status, userkey);";
            sqlCommand.ExecuteNonQuery();
        }

        // Starting on this database runs the migration before the asserts read globals.
        StartScene();

        Assert.Equal("8.00", globals.sSettingsTimingBegin);
        Assert.Equal("17.00", globals.sSettingsTimingEnd);
        Assert.Equal(31, globals.iSettingsDayMask);
        Assert.Equal("olduser", globals.sSettingsUserCode);
        // The old groups are expected to become new groups 1, 6, 9 and 12, both in globals and in
        // the saved groups column.
        int iNewGroups = (int)(globals.enNewRandGroup.ncGroup1 | globals.enNewRandGroup.ncGroup6 | globals.enNewRandGroup.ncGroup9 | globals.enNewRandGroup.ncGroup12);
        Assert.Equal(iNewGroups, globals.iSettingsRandomGroups);
        Assert.Equal(iNewGroups, Setting("groups"));
        Assert.Equal("Neck and shoulder", scGame.Get<translator_programs>().exGroup1.text);
    }
}
