// Stand-in for the servers that the game names, bound to 127.0.0.1 only:
// - the registration and licence server (admin.mivilor.example, GETs under /public/): it always
//   refuses: register_email.php answers "status:3" (the address has no licence), or "status:4"
//   with a PIN (wrong activation code); register_lic.php answers "status:4";
// - the media server (media.example) and the report server (reporting.mivilor.example): any other
//   GET serves the file at that path from the folder given on the command line, 404 when there is none.
// Usage: BreakPro.StandInServer FOLDER [PORT]   (the game finds it through BREAKPRO_SERVER=http://127.0.0.1:PORT)
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class StandInServer
{
    readonly HttpListener hlListener = new HttpListener();
    readonly string sFolder;

    public StandInServer(string sFilesFolder, int iPort)
    {
        sFolder = Path.GetFullPath(sFilesFolder);
        hlListener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
        hlListener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        hlListener.Close();
    }

    void Serve()
    {
        while (hlListener.IsListening)
        {
            HttpListenerContext hlcRequest;
            try
            {
                hlcRequest = hlListener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            Answer(hlcRequest);
        }
    }

    void Answer(HttpListenerContext hlcRequest)
    {
        string sPath = hlcRequest.Request.Url.AbsolutePath;
        byte[] abBody;

        if (sPath.StartsWith("/public/"))
        {
            bool bPin = !string.IsNullOrEmpty(hlcRequest.Request.QueryString["pin"]);
            abBody = Encoding.UTF8.GetBytes(sPath.EndsWith("register_email.php") && !bPin ? "status:3" : "status:4");
        }
        else
        {
            string sFile = Path.GetFullPath(Path.Combine(sFolder, Uri.UnescapeDataString(sPath).TrimStart('/')));
            if (!sFile.StartsWith(sFolder + Path.DirectorySeparatorChar) || !File.Exists(sFile))
            {
                hlcRequest.Response.StatusCode = 404;
                hlcRequest.Response.Close();
                return;
            }
            abBody = File.ReadAllBytes(sFile);
        }
        hlcRequest.Response.ContentLength64 = abBody.Length;
        hlcRequest.Response.OutputStream.Write(abBody, 0, abBody.Length);
        hlcRequest.Response.Close();
    }

    public static void Main(string[] asArgs)
    {
        if (asArgs.Length < 1)
        {
            Console.Error.WriteLine("usage: BreakPro.StandInServer FOLDER [PORT]");
            Environment.Exit(2);
        }
        int iPort = asArgs.Length > 1 ? int.Parse(asArgs[1]) : 8080;
        new StandInServer(asArgs[0], iPort);
        Console.WriteLine("serving " + asArgs[0] + " on http://127.0.0.1:" + iPort + "/");
        Thread.Sleep(Timeout.Infinite);
    }
}
