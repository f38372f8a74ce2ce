// Stands in for the Unity engine: drawing state, kept and never drawn (there is no renderer).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A named blank placeholder.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A named blank placeholder.
    /// </summary>
    public class Texture : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// Parameters are only stored here; Unity's Animator would use them to drive state changes
        /// and animation.
        /// </summary>
        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }
    }

    public static class GUI
    {
        public static Color color = Color.white;

        /// <summary>
        /// Draws nothing here, where Unity's version draws the texture during OnGUI, so GUI.color
        /// has no visible effect.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }

        public static Color black
        {
            get { return new Color(0, 0, 0, 1); }
        }

        public static Color green
        {
            get { return new Color(0, 1, 0, 1); }
        }

        /// <summary>
        /// Compares exactly, where Unity's Color equality allows a small tolerance.
        /// </summary>
        public static bool operator ==(Color lhs, Color rhs)
        {
            return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
        }

        public static bool operator !=(Color lhs, Color rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Color color && this == color;
        }

        public override int GetHashCode()
        {
            return (r, g, b, a).GetHashCode();
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class HideInInspector : System.Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
