/*
 * Runs the scene for stretches of engine time and checks that one launcher line per notice is
 * written to breaklauncher.log.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToastTests : SceneTest
{
    [Fact]
    public void LauncherIsStartedOnceAMinuteWhileNoticesRemain()
    {
        StartScene();
        string sLog = Path.Combine(sDataFolder, "breaklauncher.log");
        globals.iNotifyCount = 2;

        // The first notice is sent within 30 s and the second by 61 s; a further 61 s with the
        // count at zero adds no third line.
        EngineHost.Run(30);
        Assert.Equal(1, globals.iNotifyCount);
        EngineHost.Run(31);
        Assert.Equal(0, globals.iNotifyCount);
        EngineHost.Run(61);

        FramesUntil(() => File.Exists(sLog) && File.ReadAllLines(sLog).Length == 2);
        Assert.True(File.ReadAllLines(sLog).All(s => s == "-notify -1"));
    }
}
