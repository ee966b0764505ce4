// Stand-in for Unity's 2D physics (not Unity's code): bodies fall under gravity and take forces,
// axis-aligned box colliders stop them, with collision and trigger messages. No rotation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        internal Vector2 velocity, force;
        internal float rest;

        public void AddForce(Vector2 f) => force = force + f;

        // A body that has not moved for half a second sleeps.
        public bool IsSleeping() => rest >= 0.5f;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => gameObject.components.OfType<Rigidbody2D>().FirstOrDefault();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f), offset;

        internal float Min(int axis) => Center(axis) - (axis == 0 ? size.x : size.y) / 2f;
        internal float Max(int axis) => Center(axis) + (axis == 0 ? size.x : size.y) / 2f;
        float Center(int axis) => axis == 0 ? transform.position.x + offset.x : transform.position.y + offset.y;

        internal bool Overlaps(BoxCollider2D o, float margin) =>
            Enumerable.Range(0, 2).All(a => Min(a) < o.Max(a) + margin && o.Min(a) < Max(a) + margin);
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public static class Physics2D
    {
        internal const float step = 0.02f, eps = 0.001f;
        internal static float fixedTime;
        static readonly Vector2 gravity = new Vector2(0f, -9.81f);
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> triggers = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static void Reset()
        {
            fixedTime = 0f;
            contacts.Clear();
            triggers.Clear();
        }

        public static Collider2D OverlapPoint(Vector2 point) =>
            Engine.Active().Reverse().SelectMany(g => g.components.OfType<BoxCollider2D>())
                .FirstOrDefault(c => !c.isTrigger && c.Min(0) <= point.x && point.x <= c.Max(0) && c.Min(1) <= point.y && point.y <= c.Max(1));

        internal static void Simulate()
        {
            List<BoxCollider2D> all = Engine.Active().SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();
            List<BoxCollider2D> solids = all.Where(c => !c.isTrigger).ToList();
            List<BoxCollider2D> bodies = solids.Where(c => c.attachedRigidbody is not null).ToList();
            foreach (BoxCollider2D c in bodies)
            {
                Rigidbody2D rb = c.attachedRigidbody;
                rb.velocity = rb.velocity + (gravity + rb.force) * step;
                rb.force = Vector2.zero;
                Vector3 before = c.transform.position;
                Move(c, solids, 1, rb.velocity.y * step);
                Move(c, solids, 0, rb.velocity.x * step);
                rb.rest = (c.transform.position - before).magnitude < 1e-4f ? rb.rest + step : 0f;
            }
            foreach (var pair in contacts.Where(p => !p.Item1.Overlaps(p.Item2, 0.02f)).ToList())
            {
                contacts.Remove(pair);
                Tell(pair, "OnCollisionExit2D");
            }
            foreach (BoxCollider2D zone in all.Where(c => c.isTrigger))
                foreach (BoxCollider2D body in bodies)
                {
                    bool inside = zone.Overlaps(body, 0f);
                    if (inside && triggers.Add((zone, body))) TellTrigger((zone, body), "OnTriggerEnter2D");
                    else if (!inside && triggers.Remove((zone, body))) TellTrigger((zone, body), "OnTriggerExit2D");
                }
        }

        // Moves a body along one axis until it would enter another collider; both get
        // OnCollisionEnter2D once for a new contact.
        static void Move(BoxCollider2D c, List<BoxCollider2D> solids, int axis, float d)
        {
            if (d == 0f) return;
            float allowed = Math.Abs(d);
            List<BoxCollider2D> hits = new List<BoxCollider2D>();
            foreach (BoxCollider2D o in solids)
            {
                int other = 1 - axis;
                if (ReferenceEquals(o.gameObject, c.gameObject) || o.Min(other) >= c.Max(other) - eps || o.Max(other) <= c.Min(other) + eps) continue;
                float gap = d < 0f ? c.Min(axis) - o.Max(axis) : o.Min(axis) - c.Max(axis);
                if (gap < -eps) continue;
                gap = Math.Max(gap, 0f);
                if (gap < allowed - eps) { allowed = gap; hits.Clear(); }
                if (gap <= allowed + eps) hits.Add(o);
            }
            Rigidbody2D rb = c.attachedRigidbody;
            if (hits.Count > 0)
                rb.velocity = axis == 0 ? new Vector2(0f, rb.velocity.y) : new Vector2(rb.velocity.x, 0f);
            float move = Math.Sign(d) * allowed;
            c.transform.position = c.transform.position + (axis == 0 ? new Vector3(move, 0f, 0f) : new Vector3(0f, move, 0f));
            foreach (BoxCollider2D o in hits)
                if (contacts.Add((c, o))) Tell((c, o), "OnCollisionEnter2D");
        }

        static void Tell((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            if (!pair.a.gameObject.destroyed) pair.a.gameObject.SendMessage(message, new Collision2D { gameObject = pair.b.gameObject });
            if (!pair.b.gameObject.destroyed) pair.b.gameObject.SendMessage(message, new Collision2D { gameObject = pair.a.gameObject });
        }

        static void TellTrigger((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            if (!pair.a.gameObject.destroyed) pair.a.gameObject.SendMessage(message, pair.b);
            if (!pair.b.gameObject.destroyed) pair.b.gameObject.SendMessage(message, pair.a);
        }

        // A destroyed object leaves its contacts; the other side gets the exit message.
        internal static void Forget(GameObject go)
        {
            go.destroyed = true;
            foreach (var pair in contacts.Where(p => ReferenceEquals(p.Item1.gameObject, go) || ReferenceEquals(p.Item2.gameObject, go)).ToList())
            {
                contacts.Remove(pair);
                Tell(pair, "OnCollisionExit2D");
            }
            foreach (var pair in triggers.Where(p => ReferenceEquals(p.Item1.gameObject, go) || ReferenceEquals(p.Item2.gameObject, go)).ToList())
            {
                triggers.Remove(pair);
                TellTrigger(pair, "OnTriggerExit2D");
            }
        }
    }
}
