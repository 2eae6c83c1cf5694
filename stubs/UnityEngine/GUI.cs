// A plain stand-in for the Unity engine: immediate-mode GUI, events, input, screen, time and application.
// Nothing is rendered; while the event is Repaint, each control drawn is recorded in GUI.drawn, with its
// style's name and font size.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class GUI
    {
        public class Control
        {
            public string kind, text, style;
            public Rect rect;

            public override string ToString()
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}, {4:0.##}) \"{5}\" {6}",
                    kind, rect.x, rect.y, rect.width, rect.height, (text ?? "").Replace("\n", "\\n"), style);
            }
        }

        // The controls of the last Repaint, in the order they were drawn.
        public static readonly List<Control> drawn = new List<Control>();
        public static Color color = new Color(1f, 1f, 1f, 1f);

        static readonly Stack<Rect> groups = new Stack<Rect>();
        static string nextControlName = "";
        static string focusedControl = "";

        public static void BeginGroup(Rect position)
        {
            groups.Push(Place(position, Group()));
        }

        public static void EndGroup()
        {
            groups.Pop();
        }

        static Rect Group()
        {
            return groups.Count > 0 ? groups.Peek() : new Rect(0f, 0f, Screen.width, Screen.height);
        }

        static Rect Place(Rect position, Rect group)
        {
            return new Rect(group.x + position.x, group.y + position.y, position.width, position.height);
        }

        // Records the control, unless its group clips it whole, and tells whether the current event
        // is a click on it.
        static bool Draw(string kind, Rect position, string text, GUIStyle style)
        {
            Rect group = Group();
            Rect rect = Place(position, group);
            nextControlName = "";
            Event e = Event.current;
            if (e.type == EventType.Repaint && rect.Overlaps(group))
                drawn.Add(new Control { kind = kind, rect = rect, text = text, style = style != null ? style.name + ":" + style.fontSize : kind.ToLowerInvariant() });
            return e.type == EventType.MouseDown && rect.Contains(e.mousePosition) && group.Contains(e.mousePosition);
        }

        public static void Box(Rect position, string text, GUIStyle style = null)
        {
            Draw("Box", position, text, style);
        }

        public static void Box(Rect position, Texture image)
        {
            Draw("Box", position, image.name, null);
        }

        public static void Label(Rect position, string text, GUIStyle style = null)
        {
            Draw("Label", position, text, style);
        }

        /// <summary>
        /// A click counts on the MouseDown event in this stub, while Unity's GUI.Button returns
        /// true only on the mouse-up that ends a press on it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style = null)
        {
            if (!Draw("Button", position, text, style))
                return false;
            Event.current.Use();
            return true;
        }

        public static bool Button(Rect position, Texture image)
        {
            return Button(position, image.name);
        }

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            string name = nextControlName;
            Event e = Event.current;
            if (Draw("TextField", position, text, style)) {
                focusedControl = name;
                e.Use();
            } else if (e.type == EventType.KeyDown && e.character != '\0' && name != "" && focusedControl == name) {
                // Typed characters are only appended up to maxLength; no key deletes text or moves
                // a caret here, unlike a Unity text field.
                if (text.Length < maxLength)
                    text += e.character;
                e.Use();
            }
            return text;
        }

        public static void SetNextControlName(string name)
        {
            nextControlName = name;
        }

        public static void FocusControl(string name)
        {
            focusedControl = name;
        }

        public static string GetNameOfFocusedControl()
        {
            return focusedControl;
        }
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public enum EventType { Layout, MouseDown, KeyDown, Repaint, Used }

    public enum KeyCode { None, Return, Escape }

    public class Event
    {
        public static Event current = new Event();

        public EventType type;
        public Vector2 mousePosition;
        public KeyCode keyCode;
        public char character;

        public bool isKey { get { return type == EventType.KeyDown; } }

        public void Use()
        {
            type = EventType.Used;
        }
    }

    public static class Input
    {
        // The key held this frame.
        public static KeyCode held;

        public static bool GetKey(KeyCode key)
        {
            // Only the single key in held counts, while Unity's GetKey is true for every key the
            // player holds down.
            return key == held;
        }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public static class Time
    {
        public static float time;
    }

    public static class Application
    {
        // There is no browser here: the address waits for whoever drives the stand-in to print it.
        public static string openedURL;
        public static bool quitting;

        public static void OpenURL(string url)
        {
            openedURL = url;
        }

        public static void Quit()
        {
            quitting = true;
        }
    }
}
