// Stand-in for the Unity engine (not Unity's code): colliders, renderers, the camera, the animator and
// sound. Physics is only axis-aligned boxes; sound is a line `sound: NAME` (or `stop: NAME`) on the host's output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum CollisionDetectionMode2D { Continuous }

    /// <summary>
    /// Nothing here moves a Rigidbody2D: gravityScale and isKinematic are only stored, so unlike in
    /// Unity no body falls or is pushed.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }
        public float gravityScale { get; set; }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        internal virtual Vector2 Size => Vector2.zero;

        /// <summary>
        /// These boxes ignore the transform's rotation and scale, unlike Unity, where a collider's
        /// bounds follow both.
        /// </summary>
        internal bool Overlaps(Collider2D other)
            => Math.Abs(transform.position.x - other.transform.position.x) < (Size.x + other.Size.x) / 2
            && Math.Abs(transform.position.y - other.transform.position.y) < (Size.y + other.Size.y) / 2;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal override Vector2 Size => size;
    }

    public abstract class Collider : Component
    {
        public bool isTrigger { get; set; }

        internal virtual Vector3 Size => Vector3.zero;

        internal bool Overlaps(Collider other)
            => Math.Abs(transform.position.x - other.transform.position.x) < (Size.x + other.Size.x) / 2
            && Math.Abs(transform.position.y - other.transform.position.y) < (Size.y + other.Size.y) / 2
            && Math.Abs(transform.position.z - other.transform.position.z) < (Size.z + other.Size.z) / 2;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 Size => size;
    }

    /// <summary>A box one wide and two high that walks on top of the solid boxes under it.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        internal override Vector3 Size => new Vector3(1, 2, 1);

        /// <summary>
        /// Move only settles a falling controller on top of the solid BoxColliders under it. Unlike
        /// Unity's, it never stops at walls or ceilings and slides along nothing.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 next = transform.position + motion;
            isGrounded = false;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>().Where(b => !b.isTrigger))
            {
                float top = box.transform.position.y + box.size.y / 2;
                bool under = Math.Abs(next.x - box.transform.position.x) < (1 + box.size.x) / 2
                    && Math.Abs(next.z - box.transform.position.z) < (1 + box.size.z) / 2;
                if (motion.y < 0 && under && transform.position.y - 1 >= top - 1e-4f && next.y - 1 <= top)
                {
                    next.y = top + 1;
                    isGrounded = true;
                }
            }
            transform.position = next;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material
    {
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public string sortingLayerName { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        internal Vector3[] points = new Vector3[0];

        public int positionCount
        {
            get => points.Length;
            set => Array.Resize(ref points, value);
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public float speed { get; set; } = 1;

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        /// <summary>
        /// Returns its argument unchanged, unlike Unity, which maps screen pixels to world space
        /// through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        double? endsAt;

        public void Play()
        {
            if (clip != null)
            {
                Engine.Output.WriteLine("sound: " + clip.name);
                endsAt = Engine.time + clip.length;
            }
        }

        /// <summary>A source still sounding (looping, or within its clip's length) says that it stops.</summary>
        public void Stop()
        {
            if (endsAt.HasValue && clip != null && (loop || Engine.time < endsAt - 1e-4))
            {
                Engine.Output.WriteLine("stop: " + clip.name);
            }
            endsAt = null;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, AudioClip> loaded = new Dictionary<string, AudioClip>();

        /// <summary>Reads Resources/PATH.wav beside the program; its length comes from the WAV header.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!loaded.TryGetValue(path, out var clip) && File.Exists(file))
            {
                byte[] wav = File.ReadAllBytes(file);
                int byteRate = 0, dataSize = 0;
                for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
                {
                    string chunk = System.Text.Encoding.ASCII.GetString(wav, at, 4);
                    if (chunk == "fmt ")
                    {
                        byteRate = BitConverter.ToInt32(wav, at + 16);
                    }
                    else if (chunk == "data")
                    {
                        dataSize = BitConverter.ToInt32(wav, at + 4);
                    }
                }
                clip = loaded[path] = new AudioClip { name = Path.GetFileName(path), length = (float)dataSize / byteRate };
            }
            return clip;
        }
    }
}
