// Stand-in for the Unity engine (not Unity itself): plain physics (bodies, axis-aligned boxes, contacts, rays) and the camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only two modes exist here, while Unity's ForceMode also has Acceleration and VelocityChange.
    /// </summary>
    public enum ForceMode { Force, Impulse }

    // A body of mass 1; a kinematic one is moved only by its transform.
    public class Rigidbody : Component
    {
        bool kinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;

        public bool isKinematic
        {
            get { return kinematic; }
            set { kinematic = value; if (value) velocity = angularVelocity = Vector3.zero; }
        }

        // An impulse changes the velocity at once; a force acts over one physics step of 0.02 s.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Mass is fixed at 1 here, so neither mode divides by a mass. In Unity, Rigidbody.mass
            // scales the velocity change of both Force and Impulse.
            if (!kinematic) velocity = velocity + force * (mode == ForceMode.Impulse ? 1 : 0.02f);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    // An axis-aligned box centred on its object.
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other) { gameObject = other; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes()
        {
            var boxes = new List<BoxCollider>();
            foreach (GameObject o in Engine.objects)
                if (o.activeInHierarchy)
                    foreach (Component c in o.components)
                        if (c is BoxCollider box && box.enabled) boxes.Add(box);
            return boxes;
        }

        // Moves the bodies, then tells both sides of each pair of boxes that has just started to overlap.
        internal static void Step(float deltaTime)
        {
            foreach (GameObject o in Engine.objects.ToArray())
            {
                Rigidbody body = o.GetComponent<Rigidbody>();
                if (body == null || body.isKinematic || !o.activeInHierarchy) continue;
                if (body.useGravity) body.velocity = body.velocity + gravity * deltaTime;
                o.transform.position = o.transform.position + body.velocity * deltaTime;
            }
            List<BoxCollider> boxes = Boxes();
            var touching = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    // Only enter messages are sent, and overlapping boxes are never pushed apart.
                    // Unity also sends stay and exit messages and separates solid colliders.
                    if ((a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && Overlap(a, b))
                        touching.Add((a, b));
                }
            foreach (var (a, b) in touching)
            {
                if (contacts.Contains((a, b))) continue;
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
                    Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Engine.SendAll(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                    Engine.SendAll(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                }
            }
            contacts.Clear();
            contacts.UnionWith(touching);
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 gap = a.transform.position - b.transform.position;
            // Rotation, scale and a collider centre offset are ignored here, unlike Unity's
            // oriented and scaled BoxCollider.
            return Math.Abs(gap.x) < (a.size.x + b.size.x) / 2 && Math.Abs(gap.y) < (a.size.y + b.size.y) / 2
                && Math.Abs(gap.z) < (a.size.z + b.size.z) / 2;
        }

        // The nearest box on the ray within maxDistance (slab test).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (BoxCollider box in Boxes())
            {
                Vector3 centre = box.transform.position;
                float enter = 0, exit = float.PositiveInfinity;
                float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] low = { centre.x - box.size.x / 2, centre.y - box.size.y / 2, centre.z - box.size.z / 2 };
                float[] high = { centre.x + box.size.x / 2, centre.y + box.size.y / 2, centre.z + box.size.z / 2 };
                for (int axis = 0; axis < 3; axis++)
                {
                    if (direction[axis] == 0)
                    {
                        if (origin[axis] < low[axis] || origin[axis] > high[axis]) exit = -1;
                        continue;
                    }
                    float t1 = (low[axis] - origin[axis]) / direction[axis], t2 = (high[axis] - origin[axis]) / direction[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        // The enabled camera on the active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject o in Engine.objects)
                    if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        // Starts at the camera moved by the screen point's x and y, and looks along its forward.
        public Ray ScreenPointToRay(Vector3 position)
        {
            // The screen point is added to the camera position as world units, with no projection.
            // Unity casts the ray through the camera's view instead.
            return new Ray(transform.position + new Vector3(position.x, position.y, 0), transform.forward);
        }
    }
}
