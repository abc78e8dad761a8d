/*
 * Checks whether a named video exists as an .mp4 under `globals.sDataPath` and, if not, fetches it
 * in a coroutine and saves it there. `doDownloadCheck` only checks. `doDownload` also starts the
 * fetch, returning 2 when the file is present and 1 when downloading begins. Progress is shared
 * through `globals.iDownloadStatus`: 0 when a request starts, 1 once saved, 2 on error. This
 * component must be active for `StartCoroutine` to run.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class downloader : MonoBehaviour {

    public downloader()
    {
    }

    public int doDownloadCheck(string sFile)
    {
        string fullPath = globals.sDataPath + "/" + sFile + ".mp4";
        if (System.IO.File.Exists(fullPath))
        {
            print("found");
            return 2;
        }
        else
        {
            print("Not found Downloading");
            return 1;
        }
    }

    public int doDownload(string sFile)
    {

        // The status is reset even when the file already exists, so callers should read the return
        // value first.
        globals.iDownloadStatus = 0;

        string fullPath = globals.sDataPath + "/" + sFile + ".mp4";
        print(fullPath);
        if (System.IO.File.Exists(fullPath))
        {
            print("found");
            return 2;
        }
        else
        {
           print("Not found Downloading");
           StartCoroutine(doDownloadI(sFile));
           return 1;
        }
        
        
    }

    string progress;

    IEnumerator doDownloadI(string sFile)
    {
        string requestUrl = string.Empty;
        // With `bVideoProtect` set, the .dat variant is fetched, but it is still saved under the
        // .mp4 name.
        if (globals.bVideoProtect)
        {
            requestUrl = "https://media.example/data/3.3/" + sFile + ".dat";
        } else
        {
            requestUrl = "https://media.example/data/3.3/" + sFile + ".mp4";
        }
        WWW www = new WWW(requestUrl);

        Debug.Log(requestUrl);

        while (!www.isDone)
        {
            progress = "downloaded " + (www.progress * 100).ToString() + "%...";
            print(progress);

            // An error here marks the status, but the loop keeps waiting until the request
            // finishes.
            if (www.error != null)
            {
                globals.iDownloadStatus = 2;
            }

            // Yielding null resumes this loop on the next frame.
            yield return null;
        }

        if (www.error != null)
        {
             Debug.Log(www.error);
             globals.iDownloadStatus = 2;

        }
        else
        {
             string FilePath = globals.sDataPath + "/" + sFile + ".mp4";
            

             Debug.Log(FilePath);


              long iSize = www.bytesDownloaded;

              if (globals.bVideoProtect)
              {
                  FileStream fs = File.OpenWrite(FilePath);
                  // The first 8 bytes are skipped; for example, 1000 downloaded bytes writes 992.
                  fs.Write(www.bytes, 8, (int)iSize - 8);
                  fs.Close();
              } else
              {
                  File.WriteAllBytes(FilePath, www.bytes);
              }

              print(FilePath);
              globals.iDownloadStatus = 1;

            }
            // The request is disposed after both the success and error paths.
            www.Dispose();
           
        }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
