/*
 * Two Unity components read and write a local SQLite database through a SimpleSQLManager set in
 * the inspector, and keep what they read in the static fields of globals. dbCompany copies
 * tbl_settings into globals and writes it back with one UPDATE, and FavStringMake and the load
 * code share a colon-separated favourites format. It also appends rows to tbl_views and counts
 * them within a window of Unix seconds. dbSrt reads the subtitle rows for the selected language
 * and video into three parallel arrays and shows them as one text block.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using SimpleSQL;

public class dbCompany : MonoBehaviour 
{
    //Publically accessible database manager attached to object int inspector
    public SimpleSQLManager    dbManager;

    /// <summary>
    /// Joins the first iFavCount entries of globals.iFavourites, putting a ':' before every item
    /// but the first, so 4, 7, 12 give "4:7:12". A count of zero gives an empty string, which
    /// LoadSettings reads back as no favourites.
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

    /// <summary>
    /// Copies every tbl_settings column into globals. With several rows the last one wins; with
    /// none, only the array reset, the user key check and the load flag take effect.
    /// </summary>
    public void LoadSettings()
    {
      string sFavTempStr;
      // Define a new table from the local database
      sFavTempStr = string.Empty;
      SimpleDataTable localTable = dbManager.QueryGeneric("select lic, userkey, timing, groups, favourites, owntime1, owntime2, owntime3, owntime4, owntime5, owntime6, owntime7, owntime8, owntimes, firsttime, language, random, volume, pgmstate, randompos from tbl_settings");
      // Every load replaces the subtitle arrays with fresh 100-entry arrays, which drops any
      // subtitles loaded before.
      globals.srt_subtitles = new string[100];
      globals.srt_begin = new int[100];
      globals.srt_end = new int[100];

      // Loop through all resulting rows in the table
      foreach (SimpleDataRow row in localTable.rows)
      {
        string tempLic;
        tempLic = row["lic"].ToString();
        // A stored "nolic" leaves globals.sSettingsLicCode as it was rather than overwriting it.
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
      }
      //Parse the String to globals.iFavourites
      if (string.Empty != sFavTempStr)
        {
          // Pieces are parsed into iFavourites from index 0 up, so "4:7:12" sets iFavCount to 3. A
          // piece that is not a number makes Int32.Parse throw. When the column is empty,
          // iFavCount keeps its previous value.
          String[] subStrings = sFavTempStr.Split(':');
          globals.iFavCount = 0;
          foreach (string subs in subStrings)
           globals.iFavourites[globals.iFavCount++] = Int32.Parse(subs);
        }
      // An empty key or "nokey" is replaced by globals.GetUniqueID. The new key stays in memory
      // until SaveSettings writes it.
      if ((string.Empty == globals.sSettingsUserCode) || ("nokey" == globals.sSettingsUserCode))
      {
        globals.sSettingsUserCode = globals.GetUniqueID();
      }
      globals.bSettingsNeedLoad = true;
    }

    //Save the Settings saved to disk
    public void SaveSettings()
    {
         // Builds one UPDATE with no WHERE clause, so every tbl_settings row gets these values.
         // Strings are bound through ? marks, with null sent as an empty string, while integers go
         // into the SQL text. The order of the ? marks must match the order of sqlArgs.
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
         // firsttime is always written as 0, so the next LoadSettings reads 0 into iFirstTime.
         sSQL += ", firsttime = 0";

         dbManager.QueryGeneric(sSQL, sqlArgs.ToArray());
    }

  //Log a view to the database
  public void LogView(int ivideo, int iStatus)
  {
    // SQLite stamps the row with the current Unix time in seconds. The user key is bound as a
    // parameter, so LoadSettings should have filled it first.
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
    /// Counts status-1 views strictly between the bounds: with lBegin 100 and lEnd 200, rows at
    /// exactly 100 or 200 are left out. The aggregate gives one row, and the result stays 0 if none
    /// is read.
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
    /// Counts each user key once, so one user with five views in the window adds 1.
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
    /// Counts distinct UTC calendar dates with at least one view, so views at 23:00 and at 01:00
    /// the next UTC day count as two days.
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
    /// Same filter and count as QueryCount under a lower-case alias, so it returns the same number.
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

    public void NextViewSet(long lNextView)
    {
      string sSQL;
      sSQL = string.Empty;
      sSQL = "UPDATE tbl_settings SET nextview = " + lNextView.ToString();
      dbManager.QueryGeneric(sSQL);
     }

   /// <summary>
   /// Returns false when iVideo is among the iDeep newest status-1 views. With newest videos 5, 9,
   /// 2 and iDeep 3, iVideo 9 gives false and 4 gives true. It also resets the three subtitle
   /// arrays to 100 entries.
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

    void Update()
    {
    }

    void Start()
    {
    }

}

public class dbSrt : MonoBehaviour 
{
    //Publically accessible database manager attached to object int inspector
    public SimpleSQLManager    dbManager;
    public GUIText outputText;

    /// <summary>
    /// Arrays are sized to the row count and filled in rowid order, then every subtitle is put into
    /// outputText followed by a newline: "Hi" and "Bye" give "Hi\nBye\n". No matching rows give
    /// empty arrays and empty text.
    /// </summary>
    public void LoadSrt()
    {
      SimpleDataTable localTable = dbManager.QueryGeneric("select video, language, rowid, begin_time, end_time, subtitle from tbl_srt where language = " + globals.iSettingsLanguage.ToString() + " and video = " + globals.iSelectedVideo.ToString() + " order by rowid");
      int    iIndex = 0;
      print(iIndex);
      globals.srt_subtitles = new string[localTable.rows.Count];
      globals.srt_begin = new int[localTable.rows.Count];
      globals.srt_end = new int[localTable.rows.Count];
      // Loop through all resulting rows in the table
      foreach (SimpleDataRow row in localTable.rows)
      {
        globals.srt_subtitles[iIndex] = row["subtitle"].ToString();
        globals.srt_begin[iIndex] = (int)(row["begin_time"]);
        globals.srt_end[iIndex] = (int)row["end_time"];
        iIndex++;
      }
      globals.iSubtitleRows = iIndex;
      outputText.text = string.Empty;
      for (iIndex = 0; iIndex < globals.iSubtitleRows; iIndex++)
        {
          outputText.text += globals.srt_subtitles[iIndex] + "\n";
        }
     }
}
