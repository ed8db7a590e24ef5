// Stand-in for the Unity engine's immediate-mode GUI: nothing is rendered; each call is kept in Host.Drawn
// with its rect on the screen, and buttons and text fields answer the host's clicks and typing.
namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        public static bool enabled = true;
        public static GUISkin skin = new GUISkin();
        internal static Vector2 pressAt;
        internal static string typed = "";
        internal static bool erase;
        static bool clickUsed, focused;
        static Rect focus;

        internal static void BeginFrame()
        {
            Host.Drawn.Clear();
            clickUsed = false;
            if (Input.down)
                focused = false;
        }

        internal static void Reset()
        {
            matrix = Matrix4x4.identity;
            color = Color.white;
            enabled = true;
        }

        // The rect on the screen: its centre moved by the matrix, its size scaled; a turn is kept as the angle.
        internal static Rect Record(string kind, Rect r, string text, string style = null)
        {
            Vector2 c = matrix.MultiplyPoint(r.center), w = matrix.MultiplyVector(new Vector3(r.width, 0, 0)), h = matrix.MultiplyVector(new Vector3(0, r.height, 0));
            float width = (float)System.Math.Sqrt(w.x * w.x + w.y * w.y), height = (float)System.Math.Sqrt(h.x * h.x + h.y * h.y);
            Rect s = new Rect(c.x - width / 2, c.y - height / 2, width, height);
            Host.Drawn.Add(new Drawn { Kind = kind, Rect = s, Text = text, Style = style, Enabled = enabled, Alpha = color.a, Angle = Mathf.Atan2(w.y, w.x) * Mathf.Rad2Deg });
            return s;
        }

        // A click is a press and a release of the host's, both inside the rect; one control takes it.
        internal static bool Clicked(Rect s)
        {
            Vector2 releaseAt = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if (!enabled || clickUsed || !Input.up || !s.Contains(pressAt) || !s.Contains(releaseAt))
                return false;
            clickUsed = true;
            return true;
        }

        static string Name(Texture t) { return t ? t.name : ""; }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            string background = style != null ? Name(style.normal.background) : null;
            if (string.IsNullOrEmpty(text) && background != null)
                return Clicked(Record("Button", position, background));
            return Clicked(Record("Button", position, text, background));
        }

        public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(Record("Button", position, Name(image))); }

        public static void Label(Rect position, string text) { Record("Label", position, text); }

        /// <summary>
        /// The style is ignored here, whereas Unity draws the label with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }

        public static void Box(Rect position, string text) { Record("Box", position, text); }

        public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, Name(image)); }

        /// <summary>
        /// scaleMode is ignored here, whereas Unity fits the image by it.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record("Texture", position, Name(image)); }

        public static string TextField(Rect position, string text) { return Field("TextField", position, text, text); }

        public static string PasswordField(Rect position, string password, char maskChar)
        {
            return Field("PasswordField", position, password, new string(maskChar, password.Length));
        }

        // A pressed field takes the keyboard focus and gets what the host types next; an erase empties it first.
        static string Field(string kind, Rect position, string text, string shown)
        {
            Rect s = Record(kind, position, shown);
            if (enabled && Input.down && s.Contains(pressAt))
            {
                focus = s;
                focused = true;
            }
            if (enabled && focused && focus.Equals(s) && (erase || typed.Length > 0))
            {
                text = (erase ? "" : text) + typed;
                typed = "";
                erase = false;
            }
            return text;
        }
    }

    public class GUILayoutOption
    {
        internal float height;
    }

    // Rows are stacked top-down in the area, each as wide as the area.
    public static class GUILayout
    {
        static Rect area;
        static float y;

        public static void BeginArea(Rect screenRect)
        {
            area = screenRect;
            y = screenRect.y;
        }

        public static void EndArea() { }

        static Rect Row(GUILayoutOption[] options)
        {
            float height = options.Length > 0 ? options[0].height : 20;
            Rect r = new Rect(area.x, y, area.width, height);
            y += height + 2;
            return r;
        }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(Row(options), text); }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Label(Row(options), text, style); }

        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(Row(options), text); }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            return GUI.Clicked(GUI.Record("Toggle", Row(options), (value ? "[x] " : "[ ] ") + text)) ? !value : value;
        }

        public static void Space(float pixels) { y += pixels; }

        /// <summary>
        /// Adds a fixed 10 pixels, whereas Unity takes up the remaining free space.
        /// </summary>
        public static void FlexibleSpace() { y += 10; }

        /// <summary>
        /// Used here as the row's fixed height, whereas Unity treats it as an upper bound.
        /// </summary>
        public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption { height = maxHeight }; }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            Vector2 p = GUI.matrix.MultiplyPoint(pivotPoint);
            GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0, 0, angle), Vector3.one)
                * Matrix4x4.TRS(-(Vector3)p, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
        public Font font;
        public int fontSize;
        public TextAnchor alignment;
        public bool wordWrap;

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            name = other.name;
            font = other.font;
            fontSize = other.fontSize;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
            active = new GUIStyleState { background = other.active.background, textColor = other.active.textColor };
        }

        public static GUIStyle none { get { return new GUIStyle(); } }

        /// <summary>
        /// Makes a new, empty style with that name, unlike Unity, which looks the name up in the
        /// current skin.
        /// </summary>
        public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
    }

    public class GUISettings
    {
        public Color cursorColor, selectionColor;
        public bool doubleClickSelectsWord;
        public float cursorFlashSpeed;
    }

    public class GUISkin : ScriptableObject
    {
        public Font font;
        public GUISettings settings = new GUISettings();
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
