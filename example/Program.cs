// The host's part of the Unity engine, no more: builds the scene in code as the scene file would,
// runs the frame loop, and reads typed commands that stand for touches, tilts, AR tracking, the
// physics engine's trigger contacts and sound buffers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds a fixed object tree in code, then answers each input line by setting the engine's static
/// input state, running frames and printing what the scripts produced. Scripts are reached only
/// through Send, which uses reflection to find a method of the given name on each MonoBehaviour, as
/// the engine's messages do. Frame sends Start once before the first Update, then Update and OnGUI
/// to the objects in creation order, and Report reads back GUI.drawn, Physics.gravity and the
/// inputflag counters. Constructing a new Scene hands the previous one's objects to
/// GameObject.Destroy through the static current.
/// </summary>
public class Scene
{
    static Scene current;
    readonly List<GameObject> objects = new List<GameObject>();
    readonly GameObject ball;
    readonly GameObject arCamera;
    bool started;

    public Scene()
    {
        if (current != null)
        {
            foreach (GameObject old in current.objects) { GameObject.Destroy(old); }
        }
        current = this;
        Screen.width = 1080;
        Screen.height = 1920;
        // At 1/30 s each, every Frame stands for one thirtieth of a second of game time.
        Time.deltaTime = 1f / 30;

        GameObject multiTarget = Add("MultiTarget", null);
        ball = Add("Sphere", multiTarget);
        ball.AddComponent<Rigidbody>();
        ballcontrol control = ball.AddComponent<ballcontrol>();
        control.oozara = Add("oozara", multiTarget);
        control.kozara = Add("kozara", multiTarget);
        control.tyuzara = Add("tyuzara", multiTarget);
        GameObject ken = Add("ken", multiTarget);
        tomekencont spike = ken.AddComponent<tomekencont>();
        spike.tomeken = ken;
        spike.ball = ball;
        control.StartTime = 30;
        control.tomecounter = 30;
        control.counter = 60;
        control.style1 = new GUIStyle();
        // Each public Texture2D field gets a blank texture named after the field, so a drawn field
        // titletex prints as "texture titletex".
        foreach (FieldInfo field in typeof(ballcontrol).GetFields())
        {
            if (field.FieldType == typeof(Texture2D)) { field.SetValue(control, new Texture2D { name = field.Name }); }
        }

        // ARCamera has no parent, so Add gives it no Collider and the enter and exit lookup can
        // never choose it.
        arCamera = Add("ARCamera", null);
        arCamera.AddComponent<gravity>();
        arCamera.AddComponent<inputflag>().target = arCamera;
        arCamera.AddComponent<dis>();
    }

    // Every child of MultiTarget has a Collider: the ball, and the cups and the spike as triggers.
    GameObject Add(string name, GameObject parent)
    {
        GameObject created = new GameObject(name);
        if (parent != null)
        {
            created.transform.parent = parent.transform;
            created.AddComponent<Collider>();
        }
        // The list keeps creation order, which is the order Frame sends messages in: MultiTarget,
        // Sphere, the cups, ken, then ARCamera.
        objects.Add(created);
        return created;
    }

    public string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "enter" || command == "exit")
        {
            // Only named objects other than the ball that have a Collider match, so "enter
            // MultiTarget" or "enter Sphere" is refused.
            GameObject other = words.Length == 2 ? objects.Find(o => o.name == words[1] && o != ball && o.GetComponent<Collider>() != null) : null;
            if (other == null) { return "no trigger to " + command + ": " + line; }
            string message = command == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
            // Both sides get the message, each with the other's Collider, and the frame that
            // follows makes its effect show in the report.
            Send(ball, message, other.GetComponent<Collider>());
            Send(other, message, ball.GetComponent<Collider>());
            Frame();
            return Report();
        }

        // Math.Max keeps the array length at zero for an empty line.
        float[] n = new float[Math.Max(words.Length - 1, 0)];
        for (int i = 0; i < n.Length; i++)
        {
            // The invariant culture makes "0.5" parse the same in any locale, and one bad word
            // rejects the line before any state changes.
            if (!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i])) { return "cannot read: " + line; }
        }
        string sound = "";
        if (command == "click" && n.Length == 2)
        {
            // Commands give y from the top, as GUI rects do, while mousePosition counts from the
            // bottom: "click 540 1600" sets (540, 320).
            Input.mousePosition = new Vector3(n[0], Screen.height - n[1], 0);
            // Frame sets this back to -1 once all scripts have run, so button 0 reads as down for
            // exactly one frame.
            Input.buttonDownThisFrame = 0;
            Frame();
        }
        else if (command == "tilt" && n.Length == 3)
        {
            Input.acceleration = new Vector3(n[0], n[1], n[2]);
            Frame();
        }
        else if (command == "camera" && n.Length == 7)
        {
            arCamera.transform.position = new Vector3(n[0], n[1], n[2]);
            arCamera.transform.rotation = new Quaternion(n[3], n[4], n[5], n[6]);
            Frame();
        }
        else if (command == "frames" && n.Length == 1 && n[0] >= 0 && n[0] == Math.Floor(n[0]))
        {
            for (int i = 0; i < n[0]; i++) { Frame(); }
        }
        else if (command == "sound" && n.Length > 0)
        {
            // The float array goes in as a reference with one channel, and it is printed after the
            // call, so the line shows what the scripts wrote into it. No frame runs.
            Send(arCamera, "OnAudioFilterRead", n, 1);
            sound = "sound " + string.Join(" ", Array.ConvertAll(n, Format)) + "\n";
        }
        else
        {
            return "cannot read: " + line;
        }
        return sound + Report();
    }

    void Frame()
    {
        if (!started)
        {
            foreach (GameObject o in objects) { Send(o, "Start"); }
            started = true;
        }
        foreach (GameObject o in objects) { Send(o, "Update"); }
        // Clearing before OnGUI leaves only the last frame's drawing for Report.
        GUI.drawn.Clear();
        foreach (GameObject o in objects) { Send(o, "OnGUI"); }
        Input.buttonDownThisFrame = -1;
    }

    static void Send(GameObject target, string message, params object[] arguments)
    {
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            // Private methods are found too, and components without the method are skipped.
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) { method.Invoke(script, arguments); }
        }
    }

    string Report()
    {
        StringBuilder text = new StringBuilder();
        foreach ((Rect rect, object content) in GUI.drawn)
        {
            string what = content is Texture texture ? "texture " + texture.name : "label " + content;
            text.AppendLine(what + " (" + Format(rect.x) + ", " + Format(rect.y) + ", " + Format(rect.width) + ", " + Format(rect.height) + ")");
        }
        Vector3 g = Physics.gravity;
        text.AppendLine("gravity (" + Format(g.x) + ", " + Format(g.y) + ", " + Format(g.z) + ")");
        inputflag moves = arCamera.GetComponent<inputflag>();
        return text + "inputflag count " + moves.count + ", count2 " + moves.count2;
    }

    static string Format(float value)
    {
        // Up to two decimals, and the third section prints any value that rounds to zero as "0",
        // never "-0": -0.001 gives "0", 1/3 gives "0.33" and 2 gives "2".
        return value.ToString("0.##;-0.##;0", CultureInfo.InvariantCulture);
    }

    static void Main()
    {
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()) != null) { Console.WriteLine(scene.Run(line)); }
    }
}
