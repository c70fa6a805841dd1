// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: immediate-mode GUI. Nothing is
// rendered: each call records what it would draw, with its group's offset, in Player.drawn, and a
// button takes the frame's click when it lies inside it and no button drawn before took it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleCenter
    }

    public class GUISkin : Object
    {
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; } = new GUIStyleState();
        public GUIStyleState hover { get; } = new GUIStyleState();
        public GUIStyleState active { get; } = new GUIStyleState();
        public int fontSize { get; set; }
        public Font font { get; set; }
        public TextAnchor alignment { get; set; }
    }

    public static class GUI
    {
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        static Vector2 offset;
        internal static Vector2? click;

        public static GUISkin skin { get; set; }

        public static void DrawTexture(Rect position, Texture image) => Draw("texture " + (image?.name ?? "-"), position);

        public static void Box(Rect position, string text, GUIStyle style) => Draw("box \"" + text + "\"", position);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect onScreen = Draw("button " + (style.normal.background?.name ?? "-"), position);
            if (click == null || !onScreen.Contains(click.Value))
                return false;
            click = null;
            return true;
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void EndGroup() => offset = groups.Pop();

        static Rect Draw(string what, Rect position)
        {
            var onScreen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            Player.drawn.Add(what + " " + onScreen);
            return onScreen;
        }
    }
}
