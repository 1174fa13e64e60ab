/*
 * Stand-in for the Unity engine's components that the scripts use: particles, audio, sprites,
 * renderers, the 2D box collider and the UI's Text and Image. They hold state; nothing is drawn
 * or played.
 */
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool emitting = true;
        MinMaxCurve rate;

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        // Writes through to its system.
        public struct EmissionModule
        {
            internal ParticleSystem system;

            public bool enabled
            {
                get { return system.emitting; }
                set { system.emitting = value; }
            }

            public MinMaxCurve rateOverTime
            {
                get { return system.rate; }
                set { system.rate = value; }
            }
        }

        public struct MinMaxCurve
        {
            public float constantMax;
        }
    }

    public class AudioSource : Component
    {
        public bool mute;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
    }

    public class SkinnedMeshRenderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    // A box of the given size centred on the object's position.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            return System.Math.Abs(d.x) * 2 < size.x + other.size.x && System.Math.Abs(d.y) * 2 < size.y + other.size.y;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
