/*
 * Draws a bar chart of counts over a typed date range and fills summary labels, taking data from
 * either dbUser or dbCompany as chosen by globals.bStatCompany. Search parses the begin and end
 * fields, queries one count per day or per week into up to 52 bars scaled to the largest value,
 * then queries range totals for the day count, average and user count. The company data is first
 * downloaded as a file by a coroutine, and Update runs Search at least two seconds later once that
 * download has succeeded. Update also triggers a first 7-day query when globals.iProgramState
 * reaches 5.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class statistics : MonoBehaviour {
    public InputField txtBegin;
    public InputField txtEnd;
    public dbUser db;
    public dbCompany dbCompany;

    public GameObject UserCount;
    public Text txtUsers;
    public GameObject goHrField1;
    public GameObject goHrField2;

    /// <summary>
    /// Only indexes 0 to 51 are filled and used. Start looks them up by the scene object names "Bar
    /// (i)" and "BarLabel (i)".
    /// </summary>
    Image[] Bars = new Image[53];
    Text[] BarLabels = new Text[53];
    /// <summary>
    /// Starts true, so if HR mode is off at startup, the first Update hides goHrField1.
    /// </summary>
    bool bHrModePrev = true;
    bool bHrModeUsersPrev = true;
    int[] iValues = new int[53];

    bool bFirstQueryDone;
    float fOwnDelay;

    /// <summary>
    /// Set to 1 while downloading, 2 after an error, and 3 after the file has been written and
    /// dbCompany reinitialized. Update only runs the delayed Search at 3.
    /// </summary>
    int iDownloadStatus;

    // Use this for initialization
    void Start () {
        int i;

        // Needs 52 scene objects with these exact names. GameObject.Find returns null for a
        // missing one, and GetComponent on it then throws.
        for (i = 0; i < 52; i++) {
            Bars[i] = GameObject.Find("Bar (" + i + ")").GetComponent<Image>();
            BarLabels[i] = GameObject.Find("BarLabel (" + i + ")").GetComponent<Text>();
        }
    }

    /// <summary>
    /// Fills the date fields so the range ends today and covers iDays days including today, then
    /// searches. Example: iDays 7 sets begin to six days ago.
    /// </summary>
    public void SetScale(int iDays) {
        DateTime dEnd;
        DateTime dBegin;

        dEnd = DateTime.Now;
        dBegin = System.DateTime.Now.AddDays(1 - iDays);

        txtBegin.text = dBegin.Day.ToString() + "." + dBegin.Month.ToString() + "." + dBegin.Year.ToString();
        txtEnd.text = dEnd.Day.ToString() + "." + dEnd.Month.ToString() + "." + dEnd.Year.ToString();

        Search();
    }

    /// <summary>
    /// Accepts only day, month and year separated by dots, the form SetScale writes.
    /// DateTime.ParseExact throws FormatException for any other text.
    /// </summary>
    DateTime ParseDate(string sDate) {
            string sFormat = "d'.'M'.'yyyy";
            return (DateTime.ParseExact(sDate, sFormat, null));
    }

    public void Search() {
        int i;
        DateTime dBegin, dDay, dEnd;
        float fMax = 0;

        globals.ExitTimerReset();

        // The typed dates are read before the chart is cleared.
        dBegin = ParseDate(txtBegin.text);
        dEnd = ParseDate(txtEnd.text);
        // Since parsing happens first, a FormatException from a bad field leaves the previous
        // chart on screen.
        for (i = 0; i < 52; i++) {
            Bars[i].gameObject.SetActive(false);
            BarLabels[i].gameObject.SetActive(false);
        }

        int iStep = 52;
        int iTotalCount = 0;
        int iMax = 0;
        Int64 lDay;
        Int64 lNextday;

        dDay = dBegin;
        // The parsed end is midnight of the end day, so adding one day makes that day inclusive.
        // Example: begin 1.3 and end 7.3 give iTotalDays 7.
        dEnd = dEnd.AddDays(1);
        int iTotalDays = (int)(dEnd - dDay).TotalDays;

        for (i = 0; i < iStep; i++) {
            Bars[i].gameObject.SetActive(true);
            BarLabels[i].gameObject.SetActive(true);

            lDay = globals.ToUnixTime(dDay);

            // Ranges longer than 52 days use weekly buckets so they fit in the bars. A range over
            // 364 days is cut off after 52 weeks.
            if (iTotalDays > 52) {
                lNextday = lDay + (60 * 60 * 24 * 7);
            } else {
                lNextday = lDay + (60 * 60 * 24 * 1);
            }

            if (globals.bStatCompany) {
                iValues[i] = dbCompany.QueryCount(lDay, lNextday);
            } else {
                iValues[i] = db.QueryCount(lDay, lNextday);
            }
            iTotalCount += iValues[i];

            if (iValues[i] > iMax) {
                iMax = iValues[i];
            }

            BarLabels[i].text = dDay.Day.ToString() + "\n" + dDay.Month.ToString();
            if (iTotalDays > 52) {
                dDay = dDay.AddDays(7);
            } else {
                dDay = dDay.AddDays(1);
            }

            // Incrementing i before breaking makes i the number of bars drawn. Example: in a 7-day
            // range, dDay reaches dEnd on the seventh pass, so iStep becomes 7. Without a break,
            // the loop leaves i at 52.
            if (dDay >= dEnd) {
                i++;
                break;
            }
        }

        iStep = i;
        for (i = 0; i < iStep; i++) {
            float fScaleY;

            // Heights are fractions of the largest bucket, so the tallest bar has scale 1. When
            // every bucket is zero, all bars are flat instead of dividing by zero.
            if (iMax == 0) {
                fScaleY = 0;
            } else {
                fScaleY = (float) iValues[i] / (float) iMax;
            }

            Bars[i].rectTransform.localScale = new Vector3(1, fScaleY, 1);
        }
        fMax = iMax;

        Text label;

        // Axis labels show the maximum and its 75, 50 and 25 percent marks, each with one decimal
        // place.
        label = GameObject.Find("labStat1").GetComponent<Text>();
        label.text = fMax.ToString("F1");

        label = GameObject.Find("labStat2").GetComponent<Text>();
        label.text = (fMax * 0.75f).ToString("F1");

        label = GameObject.Find("labStat3").GetComponent<Text>();
        label.text = (fMax * 0.50f).ToString("F1");

        label = GameObject.Find("labStat4").GetComponent<Text>();
        label.text = (fMax * 0.25f).ToString("F1");

        // Totals cover the range up to dEnd, which already includes the extra day. iC is the day
        // count and iC2 the total count; their ratio is the average, shown as 0 when there are no
        // days.
        int iC = 0;
        int iC2 = 0;
        if (globals.bStatCompany) {
            iC = dbCompany.QueryTotalDays(globals.ToUnixTime(dBegin), globals.ToUnixTime(dEnd));
            iC2 = dbCompany.QueryTotalCount(globals.ToUnixTime(dBegin), globals.ToUnixTime(dEnd));
        } else {
            iC = db.QueryTotalDays(globals.ToUnixTime(dBegin), globals.ToUnixTime(dEnd));
            iC2 = db.QueryTotalCount(globals.ToUnixTime(dBegin), globals.ToUnixTime(dEnd));
        }

        label = GameObject.Find("txtStatDays").GetComponent<Text>();
        label.text = iC.ToString();

        label = GameObject.Find("txtStatAvg").GetComponent<Text>();
        if (iC > 0) {
            label.text = ((float) iC2 / (float) iC).ToString("F1");
        } else {
            label.text = "0";
        }

        label = GameObject.Find("txtStatTotal").GetComponent<Text>();
        label.text = "0";

        txtUsers.text = "0";

        // In company mode, the total stays 0 unless the user count is non-zero. Personal mode
        // always shows iC2.
        if (globals.bStatCompany) {
            int iC3;

            iC3 = dbCompany.QueryUserCount(globals.ToUnixTime(dBegin), globals.ToUnixTime(dEnd));
            txtUsers.text = iC3.ToString();
            if (iC3 != 0) {
                label.text = iC2.ToString();
            }
        } else {
            label.text = iC2.ToString();
        }
    }

    /// <summary>
    /// Downloads the named file from the reporting server, writes it as company.db under
    /// persistentDataPath and reinitializes dbCompany. Status 2 is set as soon as an error appears,
    /// and the file is written only on success.
    /// </summary>
    IEnumerator CompanyReportDownload(string sFile) {
        string url = "https://reporting.mivilor.example/static/" + sFile;
        Debug.Log(url);

        iDownloadStatus = 1;
        WWW www = new WWW(url);

        while (!www.isDone) {
            progress = "downloaded " + (www.progress * 100f).ToString() + "%...";
            print(progress);
            if (www.error != null) {
                iDownloadStatus = 2;
            }
            yield return null;
        }
        if (www.error != null) {
            Debug.Log(www.error);
            iDownloadStatus = 2;
            yield break;
        } else {        
            string downloadPath = Application.persistentDataPath + "/company.db";
            System.IO.File.WriteAllBytes(downloadPath, www.bytes);
            print(downloadPath);
            iDownloadStatus = 3;
            dbCompany.Init();
         }
    }


    string progress = System.String.Empty;

    /// <summary>
    /// Waits two seconds, logging the time before and after, then searches.
    /// </summary>
    IEnumerator SearchDelay() {
        print(Time.time);
        yield return new WaitForSeconds(2);
        print(Time.time);
        Search();
    }

    /// <summary>
    /// Closes the company database before the download replaces its file, and names the file from
    /// the first 20 characters of the licence code, which must be at least that long.
    /// StartCoroutine runs the download up to its first yield, so a status of 3 from an earlier
    /// download is reset to 1 before fOwnDelay schedules the search two seconds ahead.
    /// </summary>
    public void GetCompanyReport() {
        txtUsers.text = "-";

        globals.bStatCompany = true;
        dbCompany.Close();
        string sID = globals.sSettingsLicCode.Substring(0, 20);
        StartCoroutine(CompanyReportDownload(sID + ".db"));
        fOwnDelay = Time.time + 2;
    }

    public void GetPersonalReport() {
        globals.bStatCompany = false;
        Search();
    }

    // Update is called once per frame
    void Update () {
        // The first 7-day query happens once, on the first frame in program state 5.
        if (globals.iProgramState == 5) {
            if (!bFirstQueryDone) {
                SetScale(7);

                bFirstQueryDone = true;
            }
        }

        if (bHrModePrev != globals.bHrMode) {
            goHrField1.SetActive(globals.bHrMode);
            bHrModePrev = globals.bHrMode;
        }

        if (bHrModeUsersPrev != globals.bStatCompany) {
            goHrField2.SetActive(globals.bStatCompany);
            bHrModeUsersPrev = globals.bStatCompany;
        }

        // An fOwnDelay of 0 means no search is pending. Clearing it makes the search run once per
        // company download.
        if ((Time.time >= fOwnDelay) && (fOwnDelay!= 0) && (iDownloadStatus == 3)) {
            fOwnDelay = 0;
            Search();
        }

    }
}
