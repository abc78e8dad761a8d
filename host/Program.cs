using System;
using System.IO;
using UnityEngine;

// The host example: starts the game's scene on a data folder, runs its frames for a while or
// until Application.Quit, and prints the texts that the screen shows.
// Usage: BreakPro.Host [--data FOLDER] [--screen WIDTHxHEIGHT] [--seconds N]
public static class Program
{
    public static int Main(string[] asArgs)
    {
        string sDataFolder = Path.Combine(Path.GetTempPath(), "BreakPro");
        string sScreen = "1920x1080";
        float fSeconds = 3;

        for (int i = 0; i + 1 < asArgs.Length; i += 2)
        {
            if (asArgs[i] == "--data") sDataFolder = asArgs[i + 1];
            else if (asArgs[i] == "--screen") sScreen = asArgs[i + 1];
            else if (asArgs[i] == "--seconds") fSeconds = float.Parse(asArgs[i + 1], System.Globalization.CultureInfo.InvariantCulture);
            else
            {
                Console.Error.WriteLine("usage: BreakPro.Host [--data FOLDER] [--screen WIDTHxHEIGHT] [--seconds N]");
                return 2;
            }
        }
        string[] asSize = sScreen.Split('x');
        Screen.SetResolution(int.Parse(asSize[0]), int.Parse(asSize[1]), true);
        Directory.CreateDirectory(sDataFolder);

        Scene scGame = Scene.Create(sDataFolder);
        EngineHost.Run(fSeconds);

        foreach (string sLine in scGame.ScreenTexts())
        {
            Console.WriteLine(sLine);
        }
        return EngineHost.lstErrors.Count == 0 ? 0 : 1;
    }
}
