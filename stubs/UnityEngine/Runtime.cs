// Stand-in for Unity's runtime services and components: Time, Input, Application, Debug, Resources,
// AssetBundle, WWW, Camera, Skybox, renderers, Material, Sprite, TextMesh, RaycastHit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        static bool mouseButton;
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// The button argument is ignored and every index reads the same flag; Unity reports each
        /// mouse button separately.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return mouseButton;
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float v) ? v : 0;
        }

        // Stand-in's own: the player holds the button and moves an axis for the next frame.
        public static void Set(bool button, string axisName, float value)
        {
            mouseButton = button;
            axes[axisName] = value;
        }

        internal static void Clear()
        {
            mouseButton = false;
            axes.Clear();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor, WindowsEditor, Android, WebGLPlayer, LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// These values are fixed here; Unity reports the platform actually running, and isEditor
        /// is true inside the editor.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }

        // Settable in the stand-in, so that the player and tests choose the folder.
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "campsite-guide");

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Engine.assets.TryGetValue(path, out Object o) ? o as T : null;
        }

        // Stand-in's own: what the project's Resources folder holds; a prefab is kept out of the scene.
        public static void Register(string path, Object asset)
        {
            Engine.assets[path] = asset;
            if (asset is GameObject g)
            {
                Engine.roots.Remove(g);
            }
        }
    }

    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path)
        {
            // Only the file's existence is checked and nothing is read; Unity's LoadFromFile reads
            // the bundle and returns null for a file that is not one.
            return File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
        }
    }

    public class WWW
    {
        public WWW(string url)
        {
            this.url = url;
            bytes = UnityWebRequest.Fetch(url, out string e);
            error = e;
        }

        public string url { get; }
        public string error { get; }
        public byte[] bytes { get; private set; }
        public bool isDone { get { return true; } }
        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }

        public void Dispose()
        {
            bytes = null;
        }
    }

    public class Camera : Behaviour
    {
        // The first active camera, as Unity's MainCamera tag gives it.
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(); }
        }
    }

    public class Material : Object
    {
        internal Dictionary<string, float> floats = new Dictionary<string, float>();
        internal Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

        public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 v) ? v : new Vector4(); }
        public void SetVector(string name, Vector4 value) { vectors[name] = value; }

        public override string ToString()
        {
            List<string> values = new List<string>();
            foreach (var p in floats) values.Add(p.Key + "=" + p.Value.ToString("F3"));
            foreach (var p in vectors) values.Add(p.Key + "=" + p.Value);
            return name + " {" + string.Join(", ", values) + "}";
        }
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public Material material;
        /// <summary>
        /// sharedMaterial and material are one field here; in Unity, reading material gives the
        /// renderer its own copy of the shared material.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}
