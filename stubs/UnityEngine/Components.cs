// Stand-in for the Unity engine: rendering, sound, particles, UI and navigation components, with no rendering or real sound.
using System;

namespace UnityEngine
{
    public class Material
    {
        public Color color = new Color(1, 1, 1);

        /// <summary>
        /// Names other than "_Color" are ignored in this stub, unlike Unity, where SetColor sets
        /// any colour property of the shader.
        /// </summary>
        public void SetColor(string name, Color value)
        {
            if (name == "_Color")
            {
                color = value;
            }
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        float level = 1f;

        public float volume
        {
            get => level;
            set => level = Math.Clamp(value, 0f, 1f);
        }

        // The player's log stands in for the sound.
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.Error.WriteLine($"{gameObject.name} plays {clip.name} at {volume * volumeScale:0.##}");
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 5f;
        public float startSize = 1f;
        float rate;
        Vector3 rotation;

        public EmissionModule emission => new EmissionModule { system = this };

        public ShapeModule shape => new ShapeModule { system = this };

        // Like Unity's modules, these write through to their system.
        public struct EmissionModule
        {
            internal ParticleSystem system;

            public float rateOverTimeMultiplier
            {
                get => system.rate;
                set => system.rate = value;
            }
        }

        public struct ShapeModule
        {
            internal ParticleSystem system;

            public Vector3 rotation
            {
                get => system.rotation;
                set => system.rotation = value;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public class Slider : Component
    {
        public float value;
        public float maxValue = 1f;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool going;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            going = true;
        }

        // Walks in a straight line, with no navigation mesh, and stops on the destination.
        internal void Move()
        {
            if (going)
            {
                var p = transform.position;
                float left = Vector3.Distance(p, destination), step = speed * Time.deltaTime;
                transform.position = left <= step ? destination : new Vector3(p.x + (destination.x - p.x) * step / left, p.y + (destination.y - p.y) * step / left, p.z + (destination.z - p.z) * step / left);
            }
        }
    }
}
