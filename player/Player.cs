// The player: does the Unity player's part. It loads the first scene, runs the frames, and takes
// one command a line on standard input for the visitor's taps, printing what is on screen.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Each command advances the game by one thirtieth of a second per frame, and Time.deltaTime is
    /// set to this value on every frame the player runs.
    /// </summary>
    const float Frame = 1f / 30;

    public static void Main(string[] args)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        Console.WriteLine("persistentDataPath: " + Application.persistentDataPath);
        // Without an argument the built-in server address is used. The result of Start, meaning
        // the scene name and camera pose once the map has opened, is printed before any command is
        // read.
        Console.WriteLine(Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8090"));
        string line;
        // ReadLine gives null at the end of standard input, which ends the player.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Do(line.Trim()));
        }
    }

    // Loads the first scene and runs frames until the version check has opened the map.
    public static string Start(string url)
    {
        Engine.Reset();
        Scenes.Register(url);
        SceneManager.LoadScene("SceneStart");
        // Runs at most 100 frames, about 3.3 s of game time, waiting for the version check to
        // switch to SceneDaDiTu. If the switch never happens, the loop falls through and the
        // screen reports whatever scene is active.
        for (int i = 0; i < 100 && SceneManager.GetActiveScene().name != "SceneDaDiTu"; i++)
        {
            Engine.Frame(Frame);
        }
        // Gives the newly active scene one more frame before its pose is read.
        Engine.Frame(Frame);
        return Screen();
    }

    public static string Do(string command)
    {
        // The command is split at the first space only, so the argument keeps any further spaces:
        // "look a b" gives the command "look" and the argument "a b".
        string[] words = command.Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        float number;
        // The invariant culture makes "0.5" parse the same on every locale. A missing or bad
        // number leaves 0, so "wait" alone runs no extra frame and "drag x" sets a zero move.
        float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
        string shown = "";
        switch (words[0])
        {
            case "click":
                Button[] buttons = UnityEngine.Object.FindObjectsOfType<Button>();
                // A button is matched first by its object name and only then by the text of its
                // first active child Text, so a name match wins over a label match.
                Button button = buttons.FirstOrDefault(b => b.name == arg) ?? buttons.FirstOrDefault(b => Label(b) == arg);
                if (button == null)
                {
                    return "no active button " + arg;
                }
                button.onClick.Invoke();
                break;
            case "tap":
                GameObject tapped = GameObject.Find(arg);
                if (tapped == null)
                {
                    return "no active object " + arg;
                }
                // Imitates a tap on a 3D object: any component on the object with
                // OnMouseUpAsButton, such as Event3D or FangcheChoose, runs.
                tapped.SendMessage("OnMouseUpAsButton");
                break;
            case "drag":
                Input.Set(true, "Mouse X", number);
                break;
            case "zoom":
                Input.Set(false, "Mouse ScrollWheel", number);
                break;
            case "wait":
                // For "wait 0.05", the loop runs one frame at t = 1/30 and stops at t = 2/30. With
                // the frame after the switch, that makes 2 frames, about 0.067 s.
                for (float t = Frame; t < number; t += Frame)
                {
                    Engine.Frame(Frame);
                }
                break;
            case "look":
                // Inactive objects are included, so hidden panels can be inspected too.
                GameObject looked = Engine.Find(arg, true);
                shown = looked == null ? "no object " + arg + "\n" : Look(looked);
                break;
            case "open":
                SceneLoading.OpenScene(arg);
                break;
            default:
                return "commands: click X, tap PATH, drag DX, zoom D, wait S, look PATH, open SCENE";
        }
        // Every command that reaches this point gets one frame, so its effects show in the printed
        // screen. The early returns run no frame.
        Engine.Frame(Frame);
        return shown + Screen();
    }

    static string Label(Button button)
    {
        // Only active children are searched, and the first Text found is the label. Without one,
        // the result is null, which no argument matches.
        Text text = button.gameObject.GetComponentsInChildren<Text>(false).FirstOrDefault();
        return text == null ? null : text.text;
    }

    static string Screen()
    {
        Camera camera = Camera.main;
        string pose = camera == null ? "no camera" : "camera " + camera.transform.position + " rotation " + camera.transform.rotation.eulerAngles;
        return "[" + SceneManager.GetActiveScene().name + "] " + pose;
    }

    static string Look(GameObject g)
    {
        StringBuilder s = new StringBuilder();
        s.AppendLine(g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position);
        // The Where keeps only the components on g itself and drops those of its descendants.
        // Children are then listed one level deep with their own activeSelf.
        foreach (Component c in g.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == g))
        {
            string value = c is Text text ? text.text : c is Image image ? image.color.ToString() : c is TextMesh mesh ? mesh.text
                : c is SpriteRenderer sprite ? "sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name)
                : c is Renderer renderer ? renderer.material?.ToString() : c is Skybox sky ? sky.material.ToString() : "";
            s.AppendLine("  " + c.GetType().Name + " " + value);
        }
        for (int i = 0; i < g.transform.childCount; i++)
        {
            GameObject child = g.transform.GetChild(i).gameObject;
            s.AppendLine("  - " + child.name + (child.activeSelf ? " on" : " off"));
        }
        return s.ToString();
    }
}
