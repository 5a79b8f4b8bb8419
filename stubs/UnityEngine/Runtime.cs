// Part of the stand-in for the Unity engine: the world the frame loop runs (objects of the
// scenes, behaviours, lifecycle messages, destroys, scene membership).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Runtime
    {
        struct PendingDestroy
        {
            public Object obj;
            public double due;
        }

        // Objects in a scene or under DontDestroyOnLoad, in creation order (prefab assets are not here).
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_PendingStarts = new List<MonoBehaviour>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static bool s_NeedsPurge;

        internal static GameObject[] SceneObjectsSnapshot()
        {
            return s_Objects.ToArray();
        }

        internal static MonoBehaviour[] BehavioursSnapshot()
        {
            return s_Behaviours.ToArray();
        }

        internal static void Register(GameObject go)
        {
            if (go.m_Scene == GameObject.AssetScene) return;
            s_Objects.Add(go);
            foreach (Component c in go.m_Components)
            {
                if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
            }
        }

        internal static void OnComponentAdded(Component c)
        {
            GameObject go = c.m_GameObject;
            if (go.m_Scene == GameObject.AssetScene) return;
            if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
            RefreshComponent(c);
        }

        static void Subtree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                Subtree(child.m_GameObject, into);
            }
        }

        internal static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Subtree(go, list);
            return list;
        }

        // Moves a hierarchy into another scene slot (a scene, DontDestroyOnLoad or out of every scene).
        internal static void SetMembership(GameObject root, int scene)
        {
            foreach (GameObject g in Subtree(root))
            {
                bool wasListed = g.m_Scene != GameObject.AssetScene;
                g.m_Scene = scene;
                bool listed = scene != GameObject.AssetScene;
                if (!wasListed && listed)
                {
                    Register(g);
                }
                else if (wasListed && !listed)
                {
                    s_Objects.Remove(g);
                    foreach (Component c in g.m_Components)
                    {
                        if (c is MonoBehaviour) s_Behaviours.Remove((MonoBehaviour)c);
                    }
                }
            }
            RefreshActivation(root);
        }

        // ---- lifecycle ----

        // Brings every behaviour of the hierarchy in line with its active state (Awake, OnEnable,
        // OnDisable; coroutines end when the object goes inactive).
        internal static void RefreshActivation(GameObject root)
        {
            foreach (GameObject g in Subtree(root))
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    RefreshComponent(c);
                }
            }
        }

        internal static void RefreshBehaviour(Behaviour b)
        {
            RefreshComponent(b);
        }

        static bool IsLive(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && !mb.m_GameObject.m_Dying && mb.m_GameObject.activeInHierarchy;
        }

        static void RefreshComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb == null || mb.m_Destroyed) return;
            if (IsLive(mb) && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, "Awake");
            }
            bool live = IsLive(mb);
            bool shouldEnable = live && mb.m_Enabled;
            if (shouldEnable && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                if (!mb.m_Started && !mb.m_StartPending)
                {
                    mb.m_StartPending = true;
                    s_PendingStarts.Add(mb);
                }
                Messages.Call(mb, "OnEnable");
            }
            else if (!shouldEnable && mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Messages.Call(mb, "OnDisable");
            }
            if (!IsLive(mb) && !mb.m_Destroyed)
            {
                Coroutines.StopAll(mb);
            }
        }

        internal static void RunPendingStarts()
        {
            for (int round = 0; round < 100 && s_PendingStarts.Count > 0; round++)
            {
                MonoBehaviour[] list = s_PendingStarts.ToArray();
                s_PendingStarts.Clear();
                foreach (MonoBehaviour mb in list)
                {
                    mb.m_StartPending = false;
                    if (mb.m_Destroyed || mb.m_Started || !mb.m_OnEnableCalled) continue;
                    mb.m_Started = true;
                    object result = Messages.Call(mb, "Start");
                    System.Collections.IEnumerator routine = result as System.Collections.IEnumerator;
                    if (routine != null && IsLive(mb)) Coroutines.Start(mb, routine, null);
                }
            }
        }

        // Update, FixedUpdate or LateUpdate on every active, enabled, started behaviour.
        internal static void CallEach(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_OnEnableCalled) continue;
                Messages.Call(mb, message);
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            PendingDestroy p;
            p.obj = obj;
            p.due = Time.s_Time + Math.Max(0f, delay);
            s_Destroys.Add(p);
        }

        internal static void ProcessDestroys()
        {
            for (int round = 0; round < 100; round++)
            {
                List<Object> due = new List<Object>();
                for (int i = 0; i < s_Destroys.Count; i++)
                {
                    if (s_Destroys[i].due <= Time.s_Time + 1e-9)
                    {
                        due.Add(s_Destroys[i].obj);
                        s_Destroys.RemoveAt(i);
                        i--;
                    }
                }
                if (due.Count == 0) break;
                foreach (Object o in due)
                {
                    if (Object.IsAlive(o)) Destroy(o);
                }
            }
            Purge();
        }

        static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Component c = obj as Component;
            if ((object)c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of '" + c.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                    return;
                }
                EndComponent(c);
                c.m_GameObject.m_Components.Remove(c);
                s_NeedsPurge = true;
                return;
            }
            obj.m_Destroyed = true;
        }

        static void EndComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                if (mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    Messages.Call(mb, "OnDisable");
                }
                if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
            }
            Finish(c);
        }

        static void Finish(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                Coroutines.StopAll(mb);
                Invokes.Cancel(mb, null);
            }
            c.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroyed || go.m_Dying) return;
            List<GameObject> all = Subtree(go);
            // Marked first so a message that destroys the object again finds it on its way out.
            foreach (GameObject g in all) g.m_Dying = true;
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_OnEnableCalled)
                    {
                        mb.m_OnEnableCalled = false;
                        Messages.Call(mb, "OnDisable");
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_Awoken && !mb.m_Destroyed) Messages.Call(mb, "OnDestroy");
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray()) Finish(c);
                g.m_Destroyed = true;
            }
            Transform parent = go.m_Transform.m_Parent;
            if ((object)parent != null) parent.m_Children.Remove(go.m_Transform);
            s_NeedsPurge = true;
        }

        static void Purge()
        {
            if (!s_NeedsPurge) return;
            s_NeedsPurge = false;
            s_Objects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_PendingStarts.RemoveAll(b => b.m_Destroyed);
        }

        // Ends the objects of the loaded scenes (all = true: DontDestroyOnLoad ones too).
        internal static void EndSceneObjects(bool all)
        {
            foreach (GameObject g in s_Objects.ToArray())
            {
                if (g.m_Destroyed || (object)g.m_Transform.m_Parent != null) continue;
                if (!all && g.m_Scene == GameObject.DontDestroyScene) continue;
                DestroyGameObject(g);
            }
            Purge();
        }

        internal static void ResetAll()
        {
            s_Destroys.Clear();
            EndSceneObjects(true);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_PendingStarts.Clear();
            s_Destroys.Clear();
        }
    }

    // Finds message methods by name, as the engine does: public or private, declared on the class
    // or a base class; the most derived declaration wins.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int paramCount)
        {
            (Type, string, int) key = (type, name, paramCount);
            MethodInfo found;
            if (s_Cache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null) break;
            }
            s_Cache[key] = found;
            return found;
        }

        // Calls the message if the behaviour has it; an exception is logged, as the engine does.
        internal static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name, 0);
            if (m == null) return null;
            return Invoke(m, mb, null);
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name, 1);
            if (m == null) return false;
            Invoke(m, mb, new object[] { arg });
            return true;
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // SendMessage: every behaviour of the object with a method of that name, taking the value
        // or nothing. Returns whether any received it.
        internal static bool SendToObject(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed) continue;
                MethodInfo one = Find(mb.GetType(), name, 1);
                MethodInfo none = Find(mb.GetType(), name, 0);
                if (one != null && (value == null ? !one.GetParameters()[0].ParameterType.IsValueType : one.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                {
                    Invoke(one, mb, new object[] { value });
                    received = true;
                }
                else if (none != null)
                {
                    Invoke(none, mb, null);
                    received = true;
                }
            }
            return received;
        }
    }
}
