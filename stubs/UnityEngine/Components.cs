// Stand-in for the game engine's built-in components (UnityEngine, UnityEngine.UI): not the engine. Nothing is
// drawn or heard: a trigger, a sound or a particle burst prints one line naming its object.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public virtual bool OverlapPoint(Vector2 point) => false;
    }

    /// <summary>Centred on its object; the radius counts times the larger of |localScale.x| and |localScale.y|.</summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        public override bool OverlapPoint(Vector2 point)
        {
            var scale = transform.localScale;
            return Vector2.Distance(point, transform.position) <= radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
        }
    }

    /// <summary>Its points are relative to its object's position.</summary>
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 p = point - (Vector2)transform.position;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i], b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public class Rigidbody2D : Component
    {
    }

    public class SpringJoint2D : Behaviour
    {
        public Vector2 connectedAnchor;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Engine.Print("[Animator] " + gameObject.name + ": " + name);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool playOnAwake;

        void OnEnable()
        {
            if (playOnAwake && !Engine.Going(gameObject))
            {
                Play();
            }
        }

        public void Play() => Engine.Print("[AudioSource] " + gameObject.name + ": Play");
        public void Stop() => Engine.Print("[AudioSource] " + gameObject.name + ": Stop");
        public void PlayOneShot(AudioClip clip) => Engine.Print("[AudioSource] " + gameObject.name + ": PlayOneShot " + clip.name);
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Print("[ParticleSystem] " + gameObject.name + ": Play");
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }
}
