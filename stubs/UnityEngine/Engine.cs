// Stand-in's own: the Unity player loop (scene loading, lifecycle calls, coroutines, frames),
// with the scene and asset registration and the frame step that only the stand-in has.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static List<Routine> routines = new List<Routine>();
        internal static string pendingScene;
        internal static string activeScene = "";
        static bool building = true;

        // Scene builders by name: each makes that scene's objects, as loading a scene file does.
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
        }

        // Destroys every object and routine; the next frame's scene load builds anew.
        public static void Reset()
        {
            foreach (GameObject g in roots.ToArray())
            {
                Destroy(g);
            }
            routines.Clear();
            assets.Clear();
            Scenes.Clear();
            pendingScene = null;
            activeScene = "";
            building = true;
            Time.time = 0;
        }

        public static void Frame(float deltaTime = 1f / 30)
        {
            if (pendingScene != null)
            {
                Load();
            }
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Routine[] waiting = routines.ToArray();
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                Call(b, "Update");
            }
            foreach (Routine r in waiting)
            {
                if (!Step(r))
                {
                    routines.Remove(r);
                }
            }
            Input.Clear();
        }

        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in roots.ToArray().Where(g => !g.ddol))
            {
                Destroy(g);
            }
            activeScene = name;
            building = true;
            // A scene with no builder throws KeyNotFoundException here, whereas Unity only logs an
            // error. Clearing pendingScene first keeps a throw from repeating on every frame.
            Scenes[name]();
            building = false;
            foreach (GameObject g in roots.ToArray())
            {
                AwakeTree(g);
            }
        }

        static void Destroy(GameObject g)
        {
            if (g.transform.parent == null)
            {
                roots.Remove(g);
            }
            g.destroyed = true;
            g.comps.ForEach(c => c.destroyed = true);
            g.transform.children.ForEach(t => Destroy(t.gameObject));
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.awoken).ToArray();
        }

        // Awake on each component of an active object that has not had it, children included.
        internal static void AwakeTree(GameObject g)
        {
            if (building || !g.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in g.comps.ToArray().Where(c => !c.awoken))
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            g.transform.children.ToList().ForEach(t => AwakeTree(t.gameObject));
        }

        // Calls a method by name, public or private, base classes included; a throw is logged as Unity does.
        internal static void Call(object target, string method)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(target, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Console.Error.WriteLine(e.InnerException);
                    }
                    return;
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            Routine r = new Routine { owner = owner };
            r.stack.Push(e);
            if (Step(r))
            {
                routines.Add(r);
            }
            return new Coroutine();
        }

        // Runs a coroutine to its next frame wait; false when it has ended.
        static bool Step(Routine r)
        {
            // Any yielded value that is not an IEnumerator, WaitForSeconds among them, resumes the
            // routine on the next frame here, where Unity would wait the given time.
            while (r.stack.Count > 0 && r.owner)
            {
                IEnumerator e = r.stack.Peek();
                if (!e.MoveNext())
                {
                    r.stack.Pop();
                }
                else if (e.Current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                }
                else
                {
                    // null, a web request or a WWW: downloads here block, so each is done by the next frame.
                    return true;
                }
            }
            return false;
        }

        // GameObject.Find's path search; the stand-in's player also finds inactive objects with it.
        public static GameObject Find(string path, bool includeInactive)
        {
            string[] parts = path.Trim('/').Split('/');
            return roots.ToArray().SelectMany(g => g.GetComponentsInChildren<Transform>(includeInactive)).FirstOrDefault(t => PathEndsAt(t, parts))?.gameObject;
        }

        static bool PathEndsAt(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null || t.gameObject.name != parts[i])
                {
                    return false;
                }
            }
            return true;
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            // Only value-type and string fields are copied, private ones included. Unity's
            // Instantiate copies serialized fields, object references among them, so here a
            // clone's references to objects or assets keep whatever the constructor gives.
            GameObject g = new GameObject(source.name) { active = source.active };
            g.transform.SetParent(parent);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.comps.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.FieldType.IsValueType || f.FieldType == typeof(string))
                        {
                            f.SetValue(copy, f.GetValue(c));
                        }
                    }
                }
                g.Attach(copy);
            }
            source.transform.children.ForEach(t => Clone(t.gameObject, g.transform));
            return g;
        }
    }
}
