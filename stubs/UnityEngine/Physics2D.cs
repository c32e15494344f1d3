// Stand-in for the Unity engine's 2D physics (UnityEngine): axis-aligned boxes, rigidbodies moved in the
// fixed step (gravity unless kinematic), a falling body resting on the box below it, and the trigger and
// collision messages sent when two boxes start or stop touching.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 min => Center - Half;
        internal Vector2 max => Center + Half;
        Vector2 Center => (Vector2)transform.position + offset;
        Vector2 Half => new Vector2(Mathf.Abs(size.x * transform.localScale.x) / 2, Mathf.Abs(size.y * transform.localScale.y) / 2);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
        public float gravityScale = 1;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        const float touch = 1e-3f;

        static bool Touching(BoxCollider2D a, BoxCollider2D b) =>
            a.min.x <= b.max.x + touch && b.min.x <= a.max.x + touch && a.min.y <= b.max.y + touch && b.min.y <= a.max.y + touch;

        internal static void Simulate(float dt)
        {
            var scene = Engine.Scene().ToList();
            foreach (var body in scene.SelectMany(g => g.components).OfType<Rigidbody2D>())
            {
                if (!body.isKinematic) body.velocity += gravity * (body.gravityScale * dt);
                body.transform.position += (Vector3)(body.velocity * dt);
                if (body.angularVelocity != 0) body.transform.Rotate(new Vector3(0, 0, body.angularVelocity * dt));
            }
            var boxes = scene.SelectMany(g => g.components).OfType<BoxCollider2D>().Where(b => b.enabled).ToList();
            foreach (var a in boxes)
            {
                var body = a.GetComponent<Rigidbody2D>();
                if (a.isTrigger || body == null || body.isKinematic) continue;
                // Only dynamic bodies against boxes without a rigidbody are separated, and only
                // vertically; Unity's solver also pushes sideways and resolves bodies against each
                // other.
                foreach (var b in boxes.Where(b => !b.isTrigger && b.GetComponent<Rigidbody2D>() == null))
                {
                    if (a.min.x >= b.max.x || b.min.x >= a.max.x || a.min.y >= b.max.y || b.min.y >= a.max.y) continue;
                    // Rests the falling body on top of the box, or under it when it comes from below.
                    bool above = a.min.y + a.max.y >= b.min.y + b.max.y;
                    a.transform.position += new Vector3(0, above ? b.max.y - a.min.y : b.min.y - a.max.y, 0);
                    if (above ? body.velocity.y < 0 : body.velocity.y > 0) body.velocity = new Vector2(body.velocity.x, 0);
                }
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].GetComponent<Rigidbody2D>() != null || boxes[j].GetComponent<Rigidbody2D>() != null) && Touching(boxes[i], boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var pair in now.Where(p => !contacts.Contains(p)).ToList()) Message(pair, "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList()) Message(pair, "Exit");
            contacts = now;
        }

        static void Message((BoxCollider2D a, BoxCollider2D b) pair, string phase)
        {
            if (pair.a == null || pair.b == null) return;
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            string name = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            Engine.Send(pair.a.gameObject, name, trigger ? pair.b : (object)new Collision2D { collider = pair.b });
            Engine.Send(pair.b.gameObject, name, trigger ? pair.a : (object)new Collision2D { collider = pair.a });
        }
    }
}
