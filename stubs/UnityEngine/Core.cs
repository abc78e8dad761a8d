// Stand-in for the Unity engine (UnityEngine.dll): objects, components and the frame loop
// that Unity runs. Only what the game's scripts and the host example call; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Unity's destroyed-or-missing check: a missing reference is false.
        public static implicit operator bool(Object oObject)
        {
            return !ReferenceEquals(oObject, null);
        }

        // The components of type T on active objects.
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> lstFound = new List<T>();
            foreach (GameObject goItem in EngineHost.lstObjects)
            {
                if (goItem.activeSelf)
                {
                    lstFound.AddRange(goItem.Components.OfType<T>());
                }
            }
            return lstFound.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeSelf; } }
    }

    public class Coroutine
    {
        internal MonoBehaviour mbOwner;
        internal IEnumerator eRoutine;
        internal object oWaitFor;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool bAwoken;
        internal bool bStarted;

        public static void print(object oMessage)
        {
            Debug.Log(oMessage);
        }

        // Like Unity, the routine runs up to its first yield at once.
        public Coroutine StartCoroutine(IEnumerator eRoutine)
        {
            Coroutine coRoutine = new Coroutine { mbOwner = this, eRoutine = eRoutine };
            if (EngineHost.Step(coRoutine))
            {
                EngineHost.lstCoroutines.Add(coRoutine);
            }
            return coRoutine;
        }

        internal void SendMessageIfDefined(string sMethod)
        {
            MethodInfo miMethod = GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (miMethod != null)
            {
                try
                {
                    miMethod.Invoke(this, null);
                }
                catch (TargetInvocationException e)
                {
                    // Unity logs an exception of a script and goes on with the frame.
                    Debug.LogError(e.InnerException.ToString());
                    EngineHost.lstErrors.Add(e.InnerException);
                }
            }
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> lstComponents = new List<Component>();
        private bool bActive = true;

        public Transform transform { get; private set; }
        public bool activeSelf { get { return bActive; } }

        public GameObject(string sName)
        {
            name = sName;
            // Every object here is a UI object: its transform is a RectTransform.
            transform = new RectTransform();
            transform.gameObject = this;
            lstComponents.Add(transform);
            EngineHost.lstObjects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type tComponent)
        {
            Component cNew = (Component)Activator.CreateInstance(tComponent);
            cNew.gameObject = this;
            cNew.name = name;
            lstComponents.Add(cNew);
            if (bActive && cNew is MonoBehaviour)
            {
                EngineHost.Awake((MonoBehaviour)cNew);
            }
            return cNew;
        }

        public T GetComponent<T>()
        {
            foreach (Component cItem in lstComponents)
            {
                if (cItem is T)
                {
                    return (T)(object)cItem;
                }
            }
            return default(T);
        }

        internal IEnumerable<Component> Components { get { return lstComponents; } }

        // Awake runs when an object is first active, as in Unity.
        public void SetActive(bool bValue)
        {
            bActive = bValue;
            if (bActive)
            {
                foreach (Component cItem in lstComponents.ToArray())
                {
                    if (cItem is MonoBehaviour && !((MonoBehaviour)cItem).bAwoken)
                    {
                        EngineHost.Awake((MonoBehaviour)cItem);
                    }
                }
            }
        }

        public static GameObject Find(string sName)
        {
            foreach (GameObject goItem in EngineHost.lstObjects)
            {
                if (goItem.bActive && goItem.name == sName)
                {
                    return goItem;
                }
            }
            return null;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 offsetMax;
    }

    // The part that Unity itself plays: the scene's objects, the frame loop and the coroutines.
    // Not a Unity class; the host example and the tests drive it.
    public static class EngineHost
    {
        internal static List<GameObject> lstObjects = new List<GameObject>();
        internal static List<Coroutine> lstCoroutines = new List<Coroutine>();
        public static List<Exception> lstErrors = new List<Exception>();
        internal static bool bQuit;

        public static bool QuitRequested { get { return bQuit; } }

        // Empties the scene and restarts the clock.
        public static void NewScene()
        {
            lstObjects.Clear();
            lstCoroutines.Clear();
            lstErrors.Clear();
            bQuit = false;
            Time.time = 0;
            Application.lstOpenedUrls.Clear();
        }

        internal static void Awake(MonoBehaviour mbItem)
        {
            mbItem.bAwoken = true;
            mbItem.SendMessageIfDefined("Awake");
        }

        // One frame: Start where due, Update, then the coroutines that were waiting; the clock moves on.
        public static void Frame()
        {
            // As in Unity, a routine started during this frame's Updates is resumed from the next frame on.
            Coroutine[] lstWaiting = lstCoroutines.ToArray();
            MonoBehaviour[] lstActive = Object.FindObjectsOfType<MonoBehaviour>().Where(mb => mb.enabled).ToArray();
            foreach (MonoBehaviour mbItem in lstActive)
            {
                if (!mbItem.bStarted)
                {
                    mbItem.bStarted = true;
                    mbItem.SendMessageIfDefined("Start");
                }
            }
            foreach (MonoBehaviour mbItem in lstActive)
            {
                if (mbItem.isActiveAndEnabled)
                {
                    mbItem.SendMessageIfDefined("Update");
                }
            }
            foreach (Coroutine coItem in lstWaiting)
            {
                if (IsReady(coItem.oWaitFor) && !Step(coItem))
                {
                    lstCoroutines.Remove(coItem);
                }
            }
            Time.time += 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
        }

        // Runs frames until Application.Quit or until fSeconds of game time have passed.
        public static void Run(float fSeconds)
        {
            float fEnd = Time.time + fSeconds;
            while (!bQuit && Time.time < fEnd)
            {
                Frame();
            }
        }

        static bool IsReady(object oWaitFor)
        {
            if (oWaitFor is WaitForSeconds)
            {
                return Time.time >= ((WaitForSeconds)oWaitFor).fUntil;
            }
            if (oWaitFor is AsyncOperation)
            {
                return ((AsyncOperation)oWaitFor).isDone;
            }
            return true;
        }

        // Runs a routine to its next yield; false when it has ended.
        internal static bool Step(Coroutine coItem)
        {
            bool bMore;
            try
            {
                bMore = coItem.eRoutine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                lstErrors.Add(e);
                return false;
            }
            if (!bMore)
            {
                return false;
            }
            coItem.oWaitFor = coItem.eRoutine.Current;
            WaitForSeconds wfsWait = coItem.oWaitFor as WaitForSeconds;
            if (wfsWait != null)
            {
                wfsWait.fUntil = Time.time + wfsWait.fSeconds;
            }
            return true;
        }
    }
}
