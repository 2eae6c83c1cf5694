// Does Unity's part for the menu and the music: builds the scene they look up, runs the frame loop,
// feeds the mouse and keys from input lines, and prints what is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Game
{
    public static void Main(string[] args)
    {
        // Width and height come from the first two arguments only when both are given, so "800
        // 600" gives an 800x600 screen, while a single argument is ignored and 1024x768 is used.
        Game game = new Game(Console.Out, args.Length > 1 ? int.Parse(args[0]) : 1024, args.Length > 1 ? int.Parse(args[1]) : 768);
        string line;
        // Each input line plays 30 frames; reading stops at the end of input or as soon as a line
        // makes the game quit.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
            game.Step(line);
    }

    readonly TextWriter output;

    public Game(TextWriter output, int width, int height)
    {
        this.output = output;
        // The scene, focus, quit flag, time and screen size are statics that outlive a Game, so
        // they are reset before a new scene is built in the same process.
        GameObject.all.Clear();
        GUI.FocusControl("");
        Application.quitting = false;
        Time.time = 0f;
        Screen.width = width;
        Screen.height = height;

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent(typeof(Camera));
        camera.AddComponent(typeof(CarCamera));
        ((SndContr)camera.AddComponent(typeof(SndContr))).bgr_music = new AudioClip { name = "bgr_music" };
        // The UFOs are shared: every car's T_G is this one array, so T_G[0] is UFO1 for each car.
        GameObject[] ufos = Enumerable.Range(1, 4).Select(n => new GameObject("UFO" + n)).ToArray();
        foreach (string name in new[] { "Renault", "Car4", "Gablota", "audi" }) {
            GameObject car = new GameObject(name);
            // All four cars carry the same tag, and since the scene list keeps creation order, a
            // search by tag finds them as Renault, Car4, Gablota, audi.
            car.tag = "FocusedCar";
            ((CarController)car.AddComponent(typeof(CarController))).T_G = ufos;
        }
        Component menu = new GameObject("Menu").AddComponent(typeof(mManager));
        // Each public Texture field of the menu gets a texture named after the field, so a box
        // drawing it prints that name as its text (loading_p, say); the GUIStyle fields, already
        // made by AddComponent, get their field name, printed as name:fontSize.
        foreach (FieldInfo field in typeof(mManager).GetFields()) {
            if (field.FieldType == typeof(Texture))
                field.SetValue(menu, new Texture { name = field.Name });
            if (field.FieldType == typeof(GUIStyle))
                ((GUIStyle)field.GetValue(menu)).name = field.Name;
        }

        foreach (Component component in Components())
            Call(component, "Start");
        // Start has run on every component before this first frame, which draws the start screen
        // for the first printout.
        Frame();
        Print();
    }

    // One input line: its events in the first frame, then time passes; the screen is printed after
    // the frames, unless the game quit.
    public void Step(string line, int frames = 30)
    {
        List<Event> events = new List<Event>();
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        // A click lands on a control drawn in the previous frame's Repaint, so its target must be
        // visible in the last printout.
        if (words[0] == "click")
            events.Add(new Event { type = EventType.MouseDown, mousePosition = Point(rest) });
        if (words[0] == "key") {
            // Enum.Parse throws for a name KeyCode lacks; the key counts as held for the first
            // frame only, since the loop clears it after each frame.
            Input.held = Enum.Parse<KeyCode>(rest);
            events.Add(new Event { type = EventType.KeyDown, keyCode = Input.held });
        }
        if (words[0] == "type")
            events.AddRange(rest.Select(c => new Event { type = EventType.KeyDown, character = c }));

        // Events go only to the first frame; 30 frames advance Time.time by 0.5.
        for (int i = 0; i < frames && !Application.quitting; i++) {
            Frame(events.ToArray());
            events.Clear();
            Input.held = KeyCode.None;
        }
        if (Application.quitting)
            output.WriteLine("quit");
        else
            Print();
    }

    // A point given as "X Y", or the centre of the first button or text field drawn with that text.
    static Vector2 Point(string target)
    {
        string[] xy = target.Split(' ');
        if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
            return new Vector2(x, y);
        // First throws when no such control was drawn; the centre of (141, 138, 108, 35) is (195,
        // 155.5).
        GUI.Control control = GUI.drawn.First(c => (c.kind == "Button" || c.kind == "TextField") && c.text == target);
        return new Vector2(control.rect.x + control.rect.width / 2f, control.rect.y + control.rect.height / 2f);
    }

    void Frame(params Event[] events)
    {
        Time.time += 1f / 60f;
        foreach (Component component in Components())
            Call(component, "Update");
        // OnGUI runs for Layout, each input event, then Repaint; GUI.drawn is cleared only at
        // Repaint, so between frames it holds the last screen that Point and Print read.
        foreach (Event e in events.Prepend(new Event { type = EventType.Layout }).Append(new Event { type = EventType.Repaint })) {
            if (e.type == EventType.Repaint)
                GUI.drawn.Clear();
            // Once a button calls Use on this shared event, its type becomes Used and later
            // controls no longer see the click.
            Event.current = e;
            foreach (Component component in Components())
                Call(component, "OnGUI");
        }
        if (Application.openedURL != null)
            output.WriteLine("open " + Application.openedURL);
        // Clearing it makes each OpenURL call print one open line, ahead of that Step's screen
        // printout.
        Application.openedURL = null;
    }

    // The components of the active objects, as they stand when the call begins.
    static List<Component> Components()
    {
        // Copying to a list lets a script add objects or components during a pass without the
        // enumeration of GameObject.all throwing.
        return GameObject.all.Where(go => go.active).SelectMany(go => go.components).ToList();
    }

    static void Call(Component component, string method)
    {
        // NonPublic is included so private Start, Update and OnGUI methods are found; a component
        // without the method is skipped.
        MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (info != null)
            info.Invoke(component, null);
    }

    static string Position(GameObject go)
    {
        Vector3 p = go.transform.position;
        return "(" + p.x + ", " + p.y + ", " + p.z + ")";
    }

    void Print()
    {
        output.WriteLine("screen " + Screen.width + "x" + Screen.height);
        foreach (GUI.Control control in GUI.drawn)
            output.WriteLine("  " + control);
        output.WriteLine("active: " + string.Join(", ", GameObject.all.Where(go => go.active).Select(go => go.name + " " + Position(go))));
        foreach (AudioSource source in Components().OfType<AudioSource>().Where(s => s.isPlaying))
            output.WriteLine("playing: " + source.clip.name + " at volume " + source.volume);
    }
}
