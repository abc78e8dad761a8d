using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SimpleSQL;
using UnityEngine;
using UnityEngine.UI;

// Plays the part of Unity's scene: creates the objects that the scripts look up by name, adds
// every script of the game as the scene holds it, and sets their public fields as the Inspector does.
public class Scene
{
    public readonly Dictionary<Type, MonoBehaviour> dicScripts = new Dictionary<Type, MonoBehaviour>();
    public SimpleSQLManager sqlUser;
    public SimpleSQLManager sqlCompany;

    public T Get<T>() where T : MonoBehaviour
    {
        return (T)dicScripts[typeof(T)];
    }

    public static Scene Create(string sDataFolder)
    {
        Scene scNew = new Scene();
        EngineHost.NewScene();
        Application.persistentDataPath = sDataFolder;
        // The game is installed in the data folder too, with breaklauncher.exe beside its data.
        Application.dataPath = Path.Combine(sDataFolder, "BreakPro_Data");
        Directory.CreateDirectory(Application.dataPath);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "breaklauncher.exe"), Path.Combine(sDataFolder, "breaklauncher.exe"), true);

        for (int i = 1; i <= 50; i++)
        {
            Add<Button>("exButton" + i);
            Button btnPlay = Add<Button>("exButton" + i + "Play");
            // Each exercise item shows add or remove beside its own play button.
            exiconhandler ehItem = new GameObject("exItem" + i).AddComponent<exiconhandler>();
            ehItem.btnPlay = btnPlay;
            ehItem.btnAddFav = Add<Button>("exButton" + i + "Fav");
            ehItem.btnRmFav = Add<Button>("exButton" + i + "RmFav");
            Add<Image>("imgDownload" + i);
            foreach (string sLabel in new[] { "ExLabel", "exButtonPlayLabel", "exButtonFavLabel", "exButtonRmFavLabel" })
            {
                Add<Text>(sLabel + i);
            }
        }
        for (int i = 1; i <= 14; i++)
        {
            Add<Toggle>("exGroupL" + i);
            Add<Toggle>("exGroupP" + i);
        }
        for (int i = 0; i < 52; i++)
        {
            Add<Image>("Bar (" + i + ")");
            Add<Text>("BarLabel (" + i + ")");
        }
        foreach (string sLabel in new[] { "labStat1", "labStat2", "labStat3", "labStat4", "txtStatDays", "txtStatAvg", "txtStatTotal" })
        {
            Add<Text>(sLabel);
        }

        // The user's database and the company's downloaded one, each with its own manager.
        scNew.sqlUser = NewInactive("UserDatabase").AddComponent<SimpleSQLManager>();
        scNew.sqlUser.schemaResource = "breakpro.sql";
        scNew.sqlCompany = NewInactive("CompanyDatabase").AddComponent<SimpleSQLManager>();
        scNew.sqlCompany.databaseFile = "company.db";

        Assembly asmGame = typeof(globals).Assembly;
        foreach (Type tScript in asmGame.GetTypes().Where(t => t.Namespace == null && typeof(MonoBehaviour).IsAssignableFrom(t) && t != typeof(exiconhandler)))
        {
            GameObject goScript = NewInactive(tScript.Name);
            scNew.dicScripts[tScript] = (MonoBehaviour)goScript.AddComponent(tScript);
            // The components that these scripts find on their own object.
            if (tScript == typeof(buttonTextChanger) || tScript == typeof(btnSync))
            {
                AddUi(goScript, typeof(Toggle));
            }
            if (tScript == typeof(toggleHider))
            {
                goScript.AddComponent<Image>();
            }
        }
        scNew.Get<dbUser>().dbManager = scNew.sqlUser;
        scNew.Get<dbSrt>().dbManager = scNew.sqlUser;
        scNew.Get<dbCompany>().dbManager = scNew.sqlCompany;

        foreach (MonoBehaviour mbScript in scNew.dicScripts.Values)
        {
            foreach (FieldInfo fiField in mbScript.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (fiField.DeclaringType.Assembly == asmGame && fiField.GetValue(mbScript) == null)
                {
                    fiField.SetValue(mbScript, scNew.NewFieldValue(fiField.FieldType, mbScript.name + "." + fiField.Name));
                }
            }
        }

        scNew.sqlUser.gameObject.SetActive(true);
        scNew.sqlCompany.gameObject.SetActive(true);
        foreach (MonoBehaviour mbScript in scNew.dicScripts.Values)
        {
            mbScript.gameObject.SetActive(true);
        }
        return scNew;
    }

    // A field of one of the game's scripts points at that script; any other gets a new object.
    object NewFieldValue(Type tField, string sName)
    {
        MonoBehaviour mbScript;
        if (dicScripts.TryGetValue(tField, out mbScript))
        {
            return mbScript;
        }
        if (tField == typeof(GameObject))
        {
            return new GameObject(sName);
        }
        if (tField == typeof(RectTransform))
        {
            return new GameObject(sName).transform;
        }
        if (typeof(Component).IsAssignableFrom(tField))
        {
            return AddUi(new GameObject(sName), tField);
        }
        if (tField == typeof(Sprite))
        {
            return new Sprite { name = sName };
        }
        return tField.IsClass && tField != typeof(string) ? Activator.CreateInstance(tField) : null;
    }

    static GameObject NewInactive(string sName)
    {
        GameObject goNew = new GameObject(sName);
        goNew.SetActive(false);
        return goNew;
    }

    static T Add<T>(string sName) where T : Component
    {
        return (T)AddUi(new GameObject(sName), typeof(T));
    }

    // A button or toggle draws itself with an image on the same object.
    static Component AddUi(GameObject goItem, Type tComponent)
    {
        if (typeof(Selectable).IsAssignableFrom(tComponent))
        {
            goItem.AddComponent<Image>();
        }
        return goItem.AddComponent(tComponent);
    }

    // The texts that the screen shows: every text of an active object.
    public IEnumerable<string> ScreenTexts()
    {
        return UnityEngine.Object.FindObjectsOfType<Text>()
            .Where(t => t.gameObject.activeSelf && t.text.Length > 0)
            .Select(t => t.name + ": " + t.text.Replace("\n", " / "));
    }
}
