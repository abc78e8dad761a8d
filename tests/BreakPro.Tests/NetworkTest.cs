using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

// A scene whose servers are the stand-in server on this machine, serving files from sServerFolder.
public abstract class NetworkTest : SceneTest
{
    protected readonly string sServerFolder;
    readonly StandInServer sisServer;

    protected NetworkTest()
    {
        sServerFolder = Path.Combine(sDataFolder, "server");
        Directory.CreateDirectory(sServerFolder);
        // Binding port 0 and stopping again finds a free port for the server to take.
        TcpListener tlFree = new TcpListener(IPAddress.Loopback, 0);
        tlFree.Start();
        int iPort = ((IPEndPoint)tlFree.LocalEndpoint).Port;
        tlFree.Stop();
        sisServer = new StandInServer(sServerFolder, iPort);
        Environment.SetEnvironmentVariable("BREAKPRO_SERVER", "http://127.0.0.1:" + iPort);
    }

    protected void ServeFile(string sPath, byte[] abContent)
    {
        string sFile = Path.Combine(sServerFolder, sPath);
        // The subfolders are created first so that a path such as data/3.3/101.mp4 can be served.
        Directory.CreateDirectory(Path.GetDirectoryName(sFile));
        File.WriteAllBytes(sFile, abContent);
    }

    public override void Dispose()
    {
        sisServer.Stop();
        // The variable is cleared so that the address does not outlive the stopped server.
        Environment.SetEnvironmentVariable("BREAKPRO_SERVER", null);
        base.Dispose();
    }
}
