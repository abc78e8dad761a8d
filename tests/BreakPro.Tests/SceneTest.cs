using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host example's scene on a new data folder, with the game's state fresh.
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// A new GUID folder per test, so no test sees another test's files.
    /// </summary>
    protected readonly string sDataFolder = Path.Combine(Path.GetTempPath(), "breakpro-test-" + Guid.NewGuid().ToString("N"));
    protected Scene scGame;

    protected SceneTest()
    {
        Directory.CreateDirectory(sDataFolder);
        ResetGlobals();
        // Tests that need another screen size set it after this and before StartScene.
        Screen.SetResolution(1920, 1080, true);
    }

    // The state of a program that has just been started: every field as its declaration leaves it.
    protected static void ResetGlobals()
    {
        // Every static field is first set to its type's default (zero for value types, null
        // otherwise). Running the type initializer then applies the declared initial values.
        // Without the first loop, fields with no initializer would keep the last test's values.
        foreach (System.Reflection.FieldInfo fiField in typeof(globals).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
        {
            fiField.SetValue(null, fiField.FieldType.IsValueType ? Activator.CreateInstance(fiField.FieldType) : null);
        }
        typeof(globals).TypeInitializer.Invoke(null, null);
    }

    protected Scene StartScene()
    {
        scGame = Scene.Create(sDataFolder);
        Frames(2);
        return scGame;
    }

    protected static void Frames(int iCount)
    {
        for (int i = 0; i < iCount; i++)
        {
            EngineHost.Frame();
        }
    }

    // Runs frames until the condition holds, for at most ten seconds of real time.
    protected static void FramesUntil(Func<bool> fnDone)
    {
        // The assert after the loop makes a condition that never holds fail the test after ten
        // seconds instead of hanging. The short sleep gives real time to work done outside the
        // frames.
        DateTime dtEnd = DateTime.Now.AddSeconds(10);
        while (!fnDone() && DateTime.Now < dtEnd)
        {
            EngineHost.Frame();
            System.Threading.Thread.Sleep(2);
        }
        Assert.True(fnDone());
    }

    protected static bool Shown(string sName)
    {
        return GameObject.Find(sName) != null;
    }

    protected static string Text(string sName)
    {
        // Throws if no object has this name, since GameObject.Find then returns null.
        return GameObject.Find(sName).GetComponent<UnityEngine.UI.Text>().text;
    }

    public virtual void Dispose()
    {
        if (scGame != null)
        {
            // Errors logged during a started scene fail the test here. The connections are closed
            // before the folder holding the database is deleted.
            Assert.Empty(EngineHost.lstErrors);
            scGame.sqlUser.Close();
            scGame.sqlCompany.Close();
        }
        Directory.Delete(sDataFolder, true);
    }
}
