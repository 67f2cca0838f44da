// Stand-in for Unity's engine (not Unity itself): 2D bodies and box colliders. Bodies move by their
// velocity; boxes that start or stop overlapping get the contact messages. Nothing pushes back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// MovePosition sets the transform at once here, unlike Unity, which moves the body during the
    /// next physics step.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public Vector2 position => transform.position;

        /// <summary>Unity's default force mode: one fixed step (0.02 s) of the force.</summary>
        public void AddForce(Vector2 force) => velocity = velocity + force * (0.02f / mass);

        public void MovePosition(Vector2 target) => transform.position = new Vector3(target.x, target.y, transform.position.z);
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds => new Bounds { center = transform.position, size = size };
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            // Passing false does nothing here, unlike Unity, which turns collisions between the
            // pair back on.
            if (ignore)
                ignored.UnionWith(new[] { (collider1, collider2), (collider2, collider1) });
        }

        internal static void Clear()
        {
            ignored.Clear();
            touching.Clear();
        }

        internal static void Step(float deltaTime)
        {
            var live = Engine.objects.Where(o => o.active).ToList();
            foreach (var body in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
                body.transform.position = body.transform.position + (Vector3)(body.velocity * deltaTime);
            var colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            var present = new HashSet<Collider2D>(colliders);
            touching.RemoveWhere(pair => !present.Contains(pair.Item1) || !present.Contains(pair.Item2));
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    Check(colliders[i], colliders[j]);
        }

        static void Check(Collider2D a, Collider2D b)
        {
            if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || ignored.Contains((a, b)))
                return;
            Bounds boundsA = a.bounds, boundsB = b.bounds;
            bool overlap = Math.Abs(boundsA.center.x - boundsB.center.x) < (boundsA.size.x + boundsB.size.x) / 2
                && Math.Abs(boundsA.center.y - boundsB.center.y) < (boundsA.size.y + boundsB.size.y) / 2;
            bool trigger = a.isTrigger || b.isTrigger;
            if (overlap && touching.Add((a, b)))
            {
                if (trigger)
                {
                    Engine.SendAll(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.SendAll(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Engine.SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Engine.SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
            else if (!overlap && touching.Remove((a, b)) && trigger)
            {
                Engine.SendAll(a.gameObject, "OnTriggerExit2D", b);
                Engine.SendAll(b.gameObject, "OnTriggerExit2D", a);
            }
        }
    }
}
