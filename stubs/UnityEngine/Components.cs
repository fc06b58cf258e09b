// Stand-in for the game engine (UnityEngine): camera, screen, art, colliders, sound, particles
// and animation states. Nothing is drawn: sounds and particles print a line when they start.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// The screen size is a settable field here, set by the host; in Unity, width and height
        /// are read-only.
        /// </summary>
        public static int width = 1024, height = 768;
    }

    /// <summary>An orthographic camera that looks along z.</summary>
    public class Camera : Behaviour
    {
        float? forcedAspect;
        public float orthographicSize = 5f;

        public float aspect
        {
            get => forcedAspect ?? (float)Screen.width / Screen.height;
            set => forcedAspect = value;
        }

        /// <summary>The first camera of the loaded scenes.</summary>
        public static Camera main => GameObject.all.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 o = transform.position;
            // The mapping ignores the camera's rotation, which Unity's conversion takes into
            // account.
            return new Vector3(o.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                o.y + (p.y / Screen.height * 2 - 1) * orthographicSize, o.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 o = transform.position;
            return new Vector3(((p.x - o.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
                ((p.y - o.y) / orthographicSize + 1) / 2 * Screen.height, p.z - o.z);
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out float v) ? v : 0;
    }

    public class Renderer : Component
    {
        bool ownMaterial;
        public bool enabled = true;
        public Material sharedMaterial;

        /// <summary>This renderer's own copy of its material, made on first access.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class TextMesh : Component { }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        float playingUntil = -1;
        public AudioClip clip;
        public float volume = 1f;

        /// <summary>True from Play until the clip's length has passed or Stop.</summary>
        public bool isPlaying => Time.time < playingUntil;

        public void Play()
        {
            if (clip == null) return;
            playingUntil = Time.time + clip.length;
            Heard(clip);
        }

        public void Stop() => playingUntil = -1;
        public void PlayOneShot(AudioClip oneShot) => Heard(oneShot);

        void Heard(AudioClip c) => Debug.Log("sound " + name + ": " + c.name);
    }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log("particles " + name);
    }

    public class Animator : Component
    {
        /// <summary>The state last faded to.</summary>
        public string state { get; private set; }
        /// <summary>
        /// Only the name is stored and the transition time is ignored; Unity's Animator has no such
        /// state property and actually blends states.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) => state = stateName;
    }
}
