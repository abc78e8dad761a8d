// Stand-in for the Unity engine (UnityEngine.dll): values, the application, the screen, time,
// player preferences and resources. Only what the game's scripts call; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float fX, float fY)
        {
            x = fX;
            y = fY;
        }

        public static implicit operator Vector2(Vector3 v3Value)
        {
            return new Vector2(v3Value.x, v3Value.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float fX, float fY)
        {
            x = fX;
            y = fY;
            z = 0;
        }

        public Vector3(float fX, float fY, float fZ)
        {
            x = fX;
            y = fY;
            z = fZ;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte bR, byte bG, byte bB, byte bA)
        {
            r = bR;
            g = bG;
            b = bB;
            a = bA;
        }

        public static implicit operator Color(Color32 c32Value)
        {
            return new Color { r = c32Value.r / 255f, g = c32Value.g / 255f, b = c32Value.b / 255f, a = c32Value.a / 255f };
        }
    }

    public class Sprite : Object
    {
    }

    public enum DeviceOrientation
    {
        Unknown = 0,
        Portrait = 1,
        LandscapeLeft = 3
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static void SetResolution(int iWidth, int iHeight, bool bFullscreen)
        {
            width = iWidth;
            height = iHeight;
        }
    }

    public static class Application
    {
        internal static List<string> lstOpenedUrls = new List<string>();

        public static int targetFrameRate;
        // The game runs on a desktop here: company licences, not personal ones.
        public static bool isMobilePlatform { get { return false; } }
        public static string version { get { return "3.3"; } }
        // Set by the host: the user's data folder, and the folder of the game's assets.
        public static string persistentDataPath { get; set; } = Path.GetTempPath();
        public static string dataPath { get; set; } = Resources.sAssetsFolder;
        // The URLs that the host was asked to open in a browser.
        public static IList<string> OpenedUrls { get { return lstOpenedUrls; } }

        /// <summary>
        /// Only records the URL here, where Unity opens it in a browser.
        /// </summary>
        public static void OpenURL(string sUrl)
        {
            lstOpenedUrls.Add(sUrl);
        }

        public static void Quit()
        {
            EngineHost.bQuit = true;
        }
    }

    // Kept between runs, as Unity keeps them: "key=value" lines in a file of the user's data folder.
    public static class PlayerPrefs
    {
        static string sFile { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> dicInts = new Dictionary<string, int>();
            if (File.Exists(sFile))
            {
                foreach (string sLine in File.ReadAllLines(sFile))
                {
                    string[] sParts = sLine.Split('=');
                    dicInts[sParts[0]] = int.Parse(sParts[1]);
                }
            }
            return dicInts;
        }

        public static void SetInt(string sKey, int iValue)
        {
            Dictionary<string, int> dicInts = Read();
            dicInts[sKey] = iValue;
            // Written to the file at once here; Unity keeps changes in memory until Save or
            // quitting.
            File.WriteAllLines(sFile, dicInts.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static int GetInt(string sKey)
        {
            int iValue;
            return Read().TryGetValue(sKey, out iValue) ? iValue : 0;
        }
    }

    public static class Resources
    {
        // src/Assets of this checkout, found upwards from the running assembly.
        internal static readonly string sAssetsFolder = FindAssets();

        static string FindAssets()
        {
            DirectoryInfo diFolder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (diFolder != null && !Directory.Exists(Path.Combine(diFolder.FullName, "src/Assets/Resources")))
            {
                diFolder = diFolder.Parent;
            }
            return diFolder == null ? string.Empty : Path.Combine(diFolder.FullName, "src/Assets");
        }

        // Loads <path>.png from src/Assets/Resources as a sprite; null when there is none.
        public static Object Load(string sPath, Type tType)
        {
            // Any other type gives null here, where Unity loads an asset of any type.
            if (tType != typeof(Sprite) || !File.Exists(Path.Combine(sAssetsFolder, "Resources/" + sPath + ".png")))
            {
                return null;
            }
            return new Sprite { name = Path.GetFileName(sPath) };
        }
    }

    public static class Debug
    {
        // The player's log: standard error, so that standard output shows the screen.
        public static void Log(object oMessage)
        {
            Console.Error.WriteLine(oMessage);
        }

        public static void LogError(object oMessage)
        {
            Console.Error.WriteLine("ERROR: " + oMessage);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float fSeconds;
        internal float fUntil;

        public WaitForSeconds(float fWait)
        {
            fSeconds = fWait;
        }
    }

    public class AsyncOperation
    {
        /// <summary>
        /// Always true here; Unity's is false until the operation ends.
        /// </summary>
        public virtual bool isDone { get { return true; } }
    }

    public class GUIUtility
    {
        static string sCopyBuffer = string.Empty;

        // Public in the Unity versions that these scripts use (those of UnityWebRequest.isNetworkError
        // and GUIText), internal in older ones: ClipboardHelper reaches it by reflection.
        public static string systemCopyBuffer
        {
            // A string in memory here, not the system clipboard as in Unity.
            get { return sCopyBuffer; }
            set { sCopyBuffer = value; }
        }
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
    }
}
