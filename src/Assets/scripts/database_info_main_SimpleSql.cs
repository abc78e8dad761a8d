/*
 * Stores app settings and view history in a local SQLite database through a SimpleSQLManager, and
 * keeps the loaded settings in globals. If the settings select throws, LoadSettings calls
 * MigrateDb to add three timing columns and selects again. After reading the row it calls
 * MigrateDb2 to convert the stored group flags to the new set. Start loads settings and logs an
 * entry, and Update saves whenever globals.bSettingsNeedSave is raised and saving is not disabled.
 * The view and window-count methods work on tbl_views in Unix seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using SimpleSQL;

public class dbUser : MonoBehaviour 
{
    //Publically accessible database manager attached to object int inspector
    public SimpleSQLManager    dbManager;

    /// <summary>
    /// Produces the colon-joined favourites string, for example "4:7:12", or an empty string when
    /// iFavCount is 0.
    /// </summary>
    String FavStringMake()
    {
      string sTargetStr;
      int    iIndex;

      sTargetStr = string.Empty;
      for (iIndex = 0; iIndex < globals.iFavCount; iIndex++)
      {
        if (string.Empty != sTargetStr)
          sTargetStr += ":";
        sTargetStr += globals.iFavourites[iIndex].ToString();
      }
      return sTargetStr;
    }

    // migrate the database to hold timing parameter with sql.
    public void MigrateDb()
    {
      // Each column has its own try block. An ALTER that throws, for example because the column
      // already exists, skips only that column's UPDATE, and the other columns still run. New
      // columns get their start values in every existing row: the strings '8.00' and '17.00' and
      // the integer 31.
      try
      {
        dbManager.QueryGeneric("ALTER TABLE tbl_settings ADD COLUMN timing_start");
        dbManager.QueryGeneric("update tbl_settings set timing_start = '8.00' ");
      }
      catch (Exception e)
      {
        print(e.ToString());
      }
      try
      {
        dbManager.QueryGeneric("ALTER TABLE tbl_settings ADD COLUMN timing_end");
        dbManager.QueryGeneric("update tbl_settings set timing_end = '17.00' ");
      }
      catch (Exception e)
      {
        print(e.ToString());
      }
      try
      {
      dbManager.QueryGeneric("ALTER TABLE tbl_settings ADD COLUMN timing_mask INTEGER");
      dbManager.QueryGeneric("update tbl_settings set timing_mask = 31");
      }
      catch (Exception e)
      {
        print(e.ToString());
      }


    }
    //Second Migrate.
    public void MigrateDb2()
    {
      // Rebuilds the groups bit set from enRandGroup flags into enNewRandGroup values. Old groups
      // 9 and 10 both become new group 9, and each later old group moves down one place. It reads
      // globals.iSettingsRandomGroups, so that value must already be loaded.
      int iTemp2 = 0;

      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup1) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup1;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup2) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup2;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup3) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup3;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup4) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup4;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup5) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup5;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup6) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup6;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup7) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup7;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup8) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup8;
      }
      // The two old flags share one condition, so either or both add ncGroup9 only once.
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup9) > 0
       || (globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup10) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup9;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup11) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup10;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup12) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup11;
      }
      if ((globals.iSettingsRandomGroups & (int)globals.enRandGroup.clGroup13) > 0)
      {
        iTemp2 += (int)globals.enNewRandGroup.ncGroup12;
      }
      // The converted value replaces the in-memory one before the UPDATE, so globals and every
      // tbl_settings row agree afterwards.
      globals.iSettingsRandomGroups = iTemp2;

      string sSQL = string.Empty;
      sSQL = "UPDATE tbl_settings set ";
      sSQL = sSQL + "groups = " + globals.iSettingsRandomGroups.ToString();
      dbManager.QueryGeneric(sSQL);
    }

    /// <summary>
    /// Reads tbl_settings, including the timing columns, into globals; with several rows the last
    /// one wins.
    /// </summary>
    public void LoadSettings()
    {
      string sFavTempStr;
      bool   bMigrateUp;
      // Define a new table from the local database
      sFavTempStr = string.Empty;
      SimpleDataTable localTable;
      bMigrateUp = false;
      // Any exception from this select is taken as a sign the timing columns are missing. The
      // error is printed, MigrateDb runs, and the select is retried outside any try, so a second
      // failure throws out of LoadSettings.
      try 
      { 
        localTable = dbManager.QueryGeneric("select lic, userkey, timing, groups, favourites, owntime1, owntime2, owntime3, owntime4, owntime5, owntime6, owntime7, owntime8, owntimes, firsttime, language, random, volume, pgmstate, randompos, timing_start, timing_end, timing_mask from tbl_settings");
      }
      catch (Exception e) 
      { 
      print(e.ToString());
      MigrateDb();
      localTable = dbManager.QueryGeneric("select lic, userkey, timing, groups, favourites, owntime1, owntime2, owntime3, owntime4, owntime5, owntime6, owntime7, owntime8, owntimes, firsttime, language, random, volume, pgmstate, randompos, timing_start, timing_end, timing_mask from tbl_settings");
      // Marks that migration ran, so the groups conversion happens only after the row values are
      // in globals.
      bMigrateUp = true;
      }
      globals.srt_subtitles = new string[100];
      globals.srt_begin = new int[100];
      globals.srt_end = new int[100];
      // Loop through all resulting rows in the table
      foreach (SimpleDataRow row in localTable.rows)
      {
        string tempLic;
        tempLic = row["lic"].ToString();
        // "nolic" in the column keeps the current license code.
        if (("nolic" != tempLic))
          {
            globals.sSettingsLicCode = tempLic;
          }

        globals.sSettingsUserCode = row["userkey"].ToString();
        globals.iSettingsLanguage = (int)row["language"];
        globals.iSettingsRandomGroups = (int)row["groups"];
        globals.iSettingsTiming = (int)row["timing"];
        globals.sSettingsOwnTime1 = row["owntime1"].ToString();
        globals.sSettingsOwnTime2 = row["owntime2"].ToString();
        globals.sSettingsOwnTime3 = row["owntime3"].ToString();
        globals.sSettingsOwnTime4 = row["owntime4"].ToString();
        globals.sSettingsOwnTime5 = row["owntime5"].ToString();
        globals.sSettingsOwnTime6 = row["owntime6"].ToString();
        globals.sSettingsOwnTime7 = row["owntime7"].ToString();
        globals.sSettingsOwnTime8 = row["owntime8"].ToString();
        sFavTempStr = row["favourites"].ToString();
        globals.iRandomSettings =  (int)row["random"];
        globals.iSettingsTimingOwn = (int)row["owntimes"];
        globals.iFirstTime = (int)row["firsttime"];
        globals.iVolume = (int)row["volume"];
        globals.iPgmState = (int)row["pgmstate"];
        globals.iRandomPos = (int)row["randompos"];
        // These three values come from the columns MigrateDb adds.
        globals.sSettingsTimingBegin = row["timing_start"].ToString();
        globals.sSettingsTimingEnd = row["timing_end"].ToString();
        globals.iSettingsDayMask =  (int)row["timing_mask"];

      }
      //Parse the String to globals.iFavourites
      if (string.Empty != sFavTempStr)
        {
          // "4:7:12" fills three slots and sets iFavCount to 3. A non-numeric piece makes
          // Int32.Parse throw. An empty column keeps the old count.
          String[] subStrings = sFavTempStr.Split(':');
          globals.iFavCount = 0;
          foreach (string subs in subStrings)
           globals.iFavourites[globals.iFavCount++] = Int32.Parse(subs);
        }
      // A missing key or "nokey" gets a generated ID, which is kept only in memory until the next
      // save.
      if ((string.Empty == globals.sSettingsUserCode) || ("nokey" == globals.sSettingsUserCode))
      {
        globals.sSettingsUserCode = globals.GetUniqueID();
      }
      // Runs after the loop because it converts the groups value just copied into globals.
      if (bMigrateUp)
        MigrateDb2();

      globals.bSettingsNeedLoad = true;
    }

    //Save the Settings saved to disk
    public void SaveSettings()
    {
         // One UPDATE with no WHERE clause, so every row gets these values. Strings, including
         // both timing bounds, are bound to ? marks in the order sqlArgs is filled, while integers
         // such as timing_mask are written into the SQL text.
         string sSQL;
         string sFavTempStr;
         List<object> sqlArgs = new List<object>();

         sSQL = string.Empty;
         sFavTempStr = FavStringMake();
         sSQL = "UPDATE tbl_settings set lic = ?";
         sqlArgs.Add(globals.sSettingsLicCode ?? string.Empty);
         sSQL = sSQL + ", userkey = ?";
         sqlArgs.Add(globals.sSettingsUserCode ?? string.Empty);
         sSQL = sSQL + ", language = " + globals.iSettingsLanguage.ToString();
         sSQL = sSQL + ", groups = " + globals.iSettingsRandomGroups.ToString();
         sSQL = sSQL + ", timing = " + globals.iSettingsTiming.ToString();
         sSQL = sSQL + ", owntimes = " + globals.iSettingsTimingOwn.ToString();
         sSQL = sSQL + ", owntime1 = ?";
         sqlArgs.Add(globals.sSettingsOwnTime1 ?? string.Empty);
         sSQL = sSQL + ", owntime2 = ?";
         sqlArgs.Add(globals.sSettingsOwnTime2 ?? string.Empty);
         sSQL = sSQL + ", owntime3 = ?";
         sqlArgs.Add(globals.sSettingsOwnTime3 ?? string.Empty);
         sSQL = sSQL + ", owntime4 = ?";
         sqlArgs.Add(globals.sSettingsOwnTime4 ?? string.Empty);
         sSQL = sSQL + ", owntime5 = ?";
         sqlArgs.Add(globals.sSettingsOwnTime5 ?? string.Empty);
         sSQL = sSQL + ", owntime6 = ?";
         sqlArgs.Add(globals.sSettingsOwnTime6 ?? string.Empty);
         sSQL = sSQL + ", owntime7 = ?";
         sqlArgs.Add(globals.sSettingsOwnTime7 ?? string.Empty);
         sSQL = sSQL + ", owntime8 = ?";
         sqlArgs.Add(globals.sSettingsOwnTime8 ?? string.Empty);
         sSQL = sSQL + ", favourites = ?";
         sqlArgs.Add(sFavTempStr);
         sSQL = sSQL + ", random = " + globals.iRandomSettings.ToString();
         sSQL = sSQL + ", owntimes = " + globals.iSettingsTimingOwn.ToString();
         sSQL = sSQL + ", volume = " + globals.iVolume.ToString();
         sSQL = sSQL + ", pgmstate = " + globals.iPgmState.ToString();
         sSQL = sSQL + ", randompos = " + globals.iRandomPos.ToString();
         sSQL = sSQL + ", timing_start = ?";
         sqlArgs.Add(globals.sSettingsTimingBegin.ToString());
         sSQL = sSQL + ", timing_end = ?";
         sqlArgs.Add(globals.sSettingsTimingEnd.ToString());
         sSQL = sSQL + ", timing_mask = " + globals.iSettingsDayMask.ToString();         
         // Writing firsttime as 0 makes every later load see 0 in iFirstTime.
         sSQL += ", firsttime = 0";

         dbManager.QueryGeneric(sSQL, sqlArgs.ToArray());
    }

  //Log a view to the database
  public void LogView(int ivideo, int iStatus)
  {
    // Stores the SQLite-computed Unix time in seconds, the two numbers and the bound user key;
    // Start calls LoadSettings first so the key is set.
    string sSQL;

    sSQL = string.Empty;
    sSQL = "INSERT INTO tbl_views(timestamp, video, status, userkey) VALUES(strftime('%s','now'), " + ivideo.ToString() + ", " + iStatus.ToString() + ", ?)";

     dbManager.QueryGeneric(sSQL, globals.sSettingsUserCode);
  }

  //Clean up on Exit
    public void Close()
    {
        dbManager.Close();
    }

    //Create the Table
    public void Init()
    {
        //Create Tables
        dbManager.Initialize(true);        
    }

    /// <summary>
    /// Counts status-1 views with timestamps strictly between the bounds, and returns 0 if no row
    /// comes back.
    /// </summary>
    public int QueryCount(long lBegin, long lEnd)
    {
        string sSQL;
        int iReturn = 0;

        sSQL = string.Empty;
        sSQL = "select count(*) as exCount from tbl_views WHERE timestamp>" + lBegin.ToString() + " AND timestamp<" + lEnd.ToString() + "  and status=1";
        SimpleDataTable localTable = dbManager.QueryGeneric(sSQL);
        // Loop through all resulting rows in the table
        foreach (SimpleDataRow row in localTable.rows)
        {
          iReturn = (int)row["exCount"];
        }
        return iReturn;
    }
    /// <summary>
    /// A user key with many views in the window adds only 1 to the count.
    /// </summary>
    public int QueryUserCount(long lBegin, long lEnd)
    {
        string sSQL;
        int iReturn = 0;

        sSQL = string.Empty;
        sSQL = "select count(distinct userkey) as usercount from tbl_views WHERE timestamp>" +lBegin.ToString() + " AND timestamp<" + lEnd.ToString() + "  and status=1";
        SimpleDataTable localTable = dbManager.QueryGeneric(sSQL);
        // Loop through all resulting rows in the table
        foreach (SimpleDataRow row in localTable.rows)
        {
          iReturn = (int)row["usercount"];
        }
        return iReturn;
    }
    /// <summary>
    /// Turns the timestamps into UTC dates and counts how many distinct dates have a status-1 view.
    /// </summary>
    public int QueryTotalDays(long lBegin, long lEnd)
    {
        string sSQL;
        int iReturn = 0;

        sSQL = string.Empty;
        sSQL = "select count(*) as days from (select distinct  strftime('%Y-%m-%d',date(timestamp,'unixepoch')) from tbl_views WHERE timestamp>" + lBegin.ToString() + " AND timestamp<" + lEnd.ToString() + "  and status=1)";
        SimpleDataTable localTable = dbManager.QueryGeneric(sSQL);
        // Loop through all resulting rows in the table
        foreach (SimpleDataRow row in localTable.rows)
        {
          iReturn = (int)row["days"];
        }
        return iReturn;
    }
    /// <summary>
    /// Same count as QueryCount, under a different alias.
    /// </summary>
    public int QueryTotalCount(long lBegin, long lEnd)
    {
        string sSQL;
        int iReturn = 0;

        sSQL = string.Empty;
        sSQL = "select count(*) as excount from tbl_views WHERE timestamp>" +lBegin.ToString() + " AND timestamp<" + lEnd.ToString() + "  and status=1";
        SimpleDataTable localTable = dbManager.QueryGeneric(sSQL);
        // Loop through all resulting rows in the table
        foreach (SimpleDataRow row in localTable.rows)
        {
          iReturn = (int)row["excount"];
        }
        return iReturn;
    }

    /// <summary>
    /// Sets nextview in every tbl_settings row; LoadSettings does not select this column.
    /// </summary>
    public void NextViewSet(long lNextView)
    {
      string sSQL;
      sSQL = string.Empty;
      sSQL = "UPDATE tbl_settings SET nextview = " + lNextView.ToString();
      dbManager.QueryGeneric(sSQL);
     }

   /// <summary>
   /// Returns false when iVideo appears among the iDeep newest status-1 views, and true otherwise,
   /// including on an empty table. It also resets the three subtitle arrays.
   /// </summary>
   public bool CheckExHistory(int iVideo, int iDeep)
   {
    SimpleDataTable localTable = dbManager.QueryGeneric("select video from tbl_views where status = 1 order by timestamp desc limit " + iDeep.ToString());
    int    iIndex = 0;
    print(iIndex);
    globals.srt_subtitles = new string[100];
    globals.srt_begin = new int[100];
    globals.srt_end = new int[100];
    foreach (SimpleDataRow row in localTable.rows)
    {
      if (iVideo == (int)(row["video"]))
      {
        return false;
      }
    }
    return true;
  }

    //Save pending settings changes
    void Update()
    {
             // Runs every frame. The flag is cleared only after SaveSettings returns, so a save
             // that throws is tried again on the next frame. While bSaveDisable is set, pending
             // saves wait and are not lost.
             if ((globals.bSettingsNeedSave)&&(!globals.bSaveDisable))
      {
        SaveSettings();
        globals.bSettingsNeedSave = false;
      }

   }
 

    //Load the settings and log the start
    void Start()
    {
      // Settings load first so that LogView has a user key. The start is logged as video 0 with
      // status 3, which the status-1 counts leave out.
      LoadSettings();
      LogView(0, 3);
    }

}
