// Stand-in for breaklauncher.exe, the program beside the game that shows a break notification
// (toast starts it with "-notify -<language>"). It shows nothing: it records the arguments of each
// notification it is asked for, a line each, in breaklauncher.log beside itself.
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] asArgs)
    {
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "breaklauncher.log"), string.Join(" ", asArgs) + "\n");
    }
}
