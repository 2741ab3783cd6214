// Stand-in for the Unity engine's built-in components: 2D physics, renderers, particles, the camera
// and the canvas. Nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static,
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public float mass = 1;
        public Vector2 centerOfMass;

        public void AddForce(Vector2 force) => velocity += force * (Time.fixedDeltaTime / mass);

        /// <summary>
        /// One physics step of a Dynamic body: gravity, then the move and the turn about the centre
        /// of mass, which stays where it is.
        /// </summary>
        internal void Step(float sec)
        {
            // Here only gravity and velocity move a body: there are no collisions or drag, and
            // Kinematic bodies do not move by their velocity as they do in Unity.
            if (bodyType != RigidbodyType2D.Dynamic) return;
            velocity += new Vector2(0, -9.81f) * (gravityScale * sec);
            var pivot = transform.position + Rotate(centerOfMass, transform.eulerAngles.z);
            transform.eulerAngles.z += angularVelocity * sec;
            transform.position = pivot - Rotate(centerOfMass, transform.eulerAngles.z) + (Vector3)(velocity * sec);
        }

        private static Vector3 Rotate(Vector2 v, float degree)
        {
            double r = degree * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), 0);
        }
    }

    public class Rigidbody : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Vector2 size = new Vector2(1, 1);
        public int sortingOrder;

        /// <summary>
        /// These bounds use size times scale and ignore rotation, while Unity's renderer bounds are
        /// the world box around the rotated sprite.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0));
    }

    public class TextMesh : Component
    {
        public Color color = Color.white;
    }

    /// <summary> Alive for its duration after Play. </summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        private float _EndTime = -1;

        public void Play() => _EndTime = Time.time + duration;

        public bool IsAlive(bool withChildren = true) => (withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }).Any(p => Time.time < p._EndTime);
    }

    /// <summary> An orthographic camera looking at its own x and y. </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        /// <summary>
        /// The screen size here is fixed at 1080 by 1920, while Unity takes it from the display.
        /// </summary>
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        private Vector3 Half => new Vector3(orthographicSize * pixelWidth / pixelHeight, orthographicSize, 0);

        public Vector3 ViewportToWorldPoint(Vector3 v) => new Vector3(transform.position.x + (v.x * 2 - 1) * Half.x, transform.position.y + (v.y * 2 - 1) * Half.y, transform.position.z + v.z);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
        public Vector3 WorldToScreenPoint(Vector3 w) => new Vector3(((w.x - transform.position.x) / Half.x + 1) / 2 * pixelWidth, ((w.y - transform.position.y) / Half.y + 1) / 2 * pixelHeight, w.z - transform.position.z);
    }

    public class Canvas : Component
    {
    }
}
