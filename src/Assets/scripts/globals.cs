using System;
using System.Text.RegularExpressions;
using UnityEngine;

// The program's state, shared by all the scripts, and the helpers they call.
public static class globals
{
    // Exercise groups for random play, as the settings held them before MigrateDb2.
    [Flags]
    public enum enRandGroup
    {
        clGroup1 = 1 << 0,
        clGroup2 = 1 << 1,
        clGroup3 = 1 << 2,
        clGroup4 = 1 << 3,
        clGroup5 = 1 << 4,
        clGroup6 = 1 << 5,
        clGroup7 = 1 << 6,
        clGroup8 = 1 << 7,
        clGroup9 = 1 << 8,
        clGroup10 = 1 << 9,
        clGroup11 = 1 << 10,
        clGroup12 = 1 << 11,
        clGroup13 = 1 << 12
    }

    // Exercise groups for random play: flag k is exercise group k + 1.
    [Flags]
    public enum enNewRandGroup
    {
        ncGroup1 = 1 << 0,
        ncGroup2 = 1 << 1,
        ncGroup3 = 1 << 2,
        ncGroup4 = 1 << 3,
        ncGroup5 = 1 << 4,
        ncGroup6 = 1 << 5,
        ncGroup7 = 1 << 6,
        ncGroup8 = 1 << 7,
        ncGroup9 = 1 << 8,
        ncGroup10 = 1 << 9,
        ncGroup11 = 1 << 10,
        ncGroup12 = 1 << 11
    }

    public static bool bFavouritesView;
    public static bool bGuiSmallScreen;
    public static bool bHrMode;
    public static bool bInitReady;
    public static bool bPersonalLicencing;
    public static bool bSaveDisable;
    public static bool bSettingsNeedLoad;
    public static bool bSettingsNeedSave;
    public static bool bStatCompany;
    public static bool bValidSubscription;
    public static bool bVideoProtect;

    public static int iDownloadStatus;
    public static int iEulaRev = 1;
    public static int iFavCount;
    public static int iFirstTime;
    public static int iNotifyCount;
    public static int iPgmState;
    public static int iProgramState;
    public static int iRandomPos;
    public static int iRandomSettings;
    public static int iRandomVideoCount;
    public static int iSelectedVideo;
    public static int iSettingsDayMask;
    public static int iSettingsLanguage;    // 1 Finnish, 2 English, 3 Swedish
    public static int iSettingsRandomGroups;
    public static int iSettingsTiming;
    public static int iSettingsTimingOwn;
    public static int iSubtitleRows;
    public static int iVolume;

    public static int[] iFavourites = new int[50];
    public static string[] sNames = new string[2000];
    public static string[] srt_subtitles;
    public static int[] srt_begin;
    public static int[] srt_end;

    public static string sSettingsLicCode = string.Empty;
    public static string sSettingsUserCode = string.Empty;
    public static string sSettingsOwnTime1;
    public static string sSettingsOwnTime2;
    public static string sSettingsOwnTime3;
    public static string sSettingsOwnTime4;
    public static string sSettingsOwnTime5;
    public static string sSettingsOwnTime6;
    public static string sSettingsOwnTime7;
    public static string sSettingsOwnTime8;
    public static string sSettingsTimingBegin;
    public static string sSettingsTimingEnd;

    public static float fLastActivity;

    /// <summary>
    /// One shared generator. A new System.Random per call is seeded from the clock, so calls made
    /// close together could repeat the same pick.
    /// </summary>
    static readonly System.Random rndVideo = new System.Random();

    // Where the videos are kept.
    public static string sDataPath
    {
        get { return Application.persistentDataPath; }
    }

    // The end of the current licence; new DateTime() when it is not valid.
    public static DateTime dtLicenceValid
    {
        // Decoded again on every read; nothing is cached.
        get { return LicenceValidate(sSettingsLicCode); }
    }

    public static DeviceOrientation Orientation
    {
        // A square screen counts as landscape. Only these two values are ever returned, whatever
        // the device's real rotation.
        get { return Screen.height > Screen.width ? DeviceOrientation.Portrait : DeviceOrientation.LandscapeLeft; }
    }

    public static long ToUnixTime(DateTime dtTime)
    {
        // Converted to UTC first, so local and UTC times of one instant give the same number; an
        // Unspecified time is taken as local. The cast drops fractions: 00:01:30.9 UTC on 1.1.1970
        // gives 90.
        return (long)(dtTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }

    public static bool IsEmail(string sEmail)
    {
        return Regex.IsMatch(sEmail ?? string.Empty, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
    }

    public static string GetUniqueID()
    {
        // 32 hex digits with no hyphens.
        return Guid.NewGuid().ToString("N");
    }

    // A licence code is 30 characters: the first 20 name the customer, the rest hold its end date.
    public static DateTime LicenceValidate(string sLic)
    {
        return Encryption.LicenceCode.Decode(sLic);
    }

    // Personal e-mail licensing on mobile platforms, company licence codes elsewhere.
    public static void SetLicMode()
    {
        bPersonalLicencing = Application.isMobilePlatform;
    }

    public static bool isSmallScreen()
    {
        // Measured on the shorter side, so 1280x720 is small in either orientation.
        return Math.Min(Screen.width, Screen.height) < 800;
    }

    // A random exercise of the groups selected for random play; iRandomVideoCount is how many there were to choose from.
    public static int GetRandomVideo()
    {
        exloader exNumbers = new exloader();
        System.Collections.Generic.List<int> lstVideos = new System.Collections.Generic.List<int>();

        // Group g is bit g - 1 of iSettingsRandomGroups, as in enNewRandGroup; bits from 12 up are
        // ignored.
        for (int iGroup = 1; iGroup <= 12; iGroup++)
        {
            if ((iSettingsRandomGroups & (1 << (iGroup - 1))) == 0)
            {
                continue;
            }
            for (int iEx = 1; iEx <= 50; iEx++)
            {
                int iNumber = exNumbers.GetExNumber(iGroup, iEx);
                // Slots without an exercise give 0 or less and are skipped. A number found in two
                // selected groups is listed twice, so it is drawn twice as often.
                if (iNumber > 0)
                {
                    lstVideos.Add(iNumber);
                }
            }
        }
        iRandomVideoCount = lstVideos.Count;
        if (iRandomVideoCount == 0)
        {
            // 0 means no group was selected or the selected groups hold no exercises.
            return 0;
        }
        return lstVideos[rndVideo.Next(iRandomVideoCount)];
    }

    // Notes the user's activity.
    public static void ExitTimerReset()
    {
        fLastActivity = Time.time;
    }
}
