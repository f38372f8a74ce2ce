// Stands in for the Unity engine: input fed by the host for one frame, the camera and 2D raycasts.
namespace UnityEngine
{
    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static bool mouseDown;

        public static Vector3 mousePosition { get; private set; }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        /// <summary>
        /// The host presses the left mouse button at a screen point for the next frame.
        /// </summary>
        public static void FeedClick(Vector3 point)
        {
            mousePosition = point;
            mouseDown = true;
        }

        /// <summary>
        /// The host begins a touch at a screen point for the next frame.
        /// </summary>
        public static void FeedTouch(Vector2 point)
        {
            touches = new[] { new Touch { phase = TouchPhase.Began, position = point } };
        }

        internal static void Clear()
        {
            touches = new Touch[0];
            mouseDown = false;
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase
    {
        Began
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }

        /// <summary>
        /// Screen and world are one to one.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    /// <summary>
    /// A box of the given size around its transform's position.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// With a zero direction this is a point test: the first enabled collider on an active
        /// object whose box holds the origin, or no collider.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (GameObject gameObject in Engine.objects)
            {
                Collider2D collider = gameObject.GetComponent<Collider2D>();
                Vector3 centre = gameObject.transform.position;
                if (collider != null && collider.enabled && gameObject.activeInHierarchy
                    && System.Math.Abs(origin.x - centre.x) <= collider.size.x / 2 && System.Math.Abs(origin.y - centre.y) <= collider.size.y / 2)
                {
                    return new RaycastHit2D { collider = collider };
                }
            }
            return new RaycastHit2D();
        }
    }
}
