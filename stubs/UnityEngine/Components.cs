// Stand-in for the Unity engine: the built-in components that the scripts use. No renderer, no physics solver.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A body moved by its velocity. Forces change the velocity in the next physics step and drag slows
    /// it; the mass is 1.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        Vector2 force;

        public void AddForce(Vector2 f)
        {
            force += f;
        }

        /// <summary>
        /// A force given in the body's own axes.
        /// </summary>
        public void AddRelativeForce(Vector2 f)
        {
            force += (Vector2)(transform.rotation * f);
        }

        internal void Step(float dt)
        {
            velocity = (velocity + force * dt) * (1 / (1 + drag * dt));
            force = new Vector2(0, 0);
            transform.position += (Vector3)(velocity * dt);
        }
    }

    /// <summary>
    /// A collider: a box of the size that the host sets, centred on the object. There is no collision
    /// detection; the host sends the trigger and collision messages.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size;

        public Bounds bounds => new Bounds(transform.position, size);
    }

    /// <summary>
    /// What a collision message carries.
    /// </summary>
    public class Collision2D
    {
        public Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    /// <summary>
    /// Counts the particles it is asked to emit and keeps its settings; the host sends the hits.
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float startRotation;
        public float startSpeed;
        public int particleCount { get; private set; }

        public void Emit(int count)
        {
            particleCount += count;
        }
    }

    /// <summary>
    /// Keeps whether it is playing, and its pitch.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = true;
        }
    }

    /// <summary>
    /// Draws nothing; keeps whether it is enabled.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Keeps the sprite's colour.
    /// </summary>
    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Keeps the bool parameters that are set on it.
    /// </summary>
    public class Animator : Behaviour
    {
        List<string> trueBools = new List<string>();

        public void SetBool(string name, bool value)
        {
            trueBools.Remove(name);
            if (value)
            {
                trueBools.Add(name);
            }
        }

        public bool GetBool(string name) => trueBools.Contains(name);
    }

    /// <summary>
    /// Keeps the name of the clip that was played last.
    /// </summary>
    public class Animation : Behaviour
    {
        string playing;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    /// <summary>
    /// A camera on a fixed 800 by 600 pixel screen that shows 10 world units from bottom to top,
    /// centred on the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - 400) / 60, c.y + (position.y - 300) / 60, c.z + position.z);
        }
    }

    /// <summary>
    /// The size of a UI element.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A UI label.
    /// </summary>
    public class Text : Behaviour
    {
        public string text = "";
    }

    /// <summary>
    /// A UI bar whose handle size is 0 to 1.
    /// </summary>
    public class Scrollbar : Behaviour
    {
        public float size;
    }

    /// <summary>
    /// A UI slider.
    /// </summary>
    public class Slider : Behaviour
    {
    }
}
