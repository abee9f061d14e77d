// Stand-in for Unity's 2D physics (namespace UnityEngine): plain axis-aligned boxes and bodies that
// move by their velocity, with trigger and collision messages; no physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Rigidbody2D : Component {
	public Vector2 velocity;
	internal List<BoxCollider2D> contacts = new List<BoxCollider2D> ();

	// Mass 1.
	public void AddForce (Vector2 force) { velocity = velocity + force * Time.deltaTime; }
}

public class Collider2D : Component {
	public bool isTrigger;
}

// A box of this size round the object's position.
public class BoxCollider2D : Collider2D {
	public Vector2 size = new Vector2 (1, 1);

	internal bool Overlaps (BoxCollider2D other) {
		Vector3 a = transform.position, b = other.transform.position;
		return Mathf.Abs (a.x - b.x) * 2 < size.x + other.size.x && Mathf.Abs (a.y - b.y) * 2 < size.y + other.size.y;
	}
}

public class Collision2D {
	public GameObject gameObject;
}

public struct RaycastHit2D {
	public Collider2D collider;
	public static implicit operator bool (RaycastHit2D hit) { return hit.collider != null; }
}

public static class LayerMask {
	// Unity's own layers; the project's are added after them, from 8 on.
	public static List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
	public static int NameToLayer (string layerName) { return layers.IndexOf (layerName); }
}

public static class Physics2D {
	static List<T> Live<T> () {
		return Engine.objects.Where (go => go.activeInHierarchy).Select (go => go.GetComponent<T> ()).Where (c => c != null).ToList ();
	}

	// The nearest box on those layers that the ray meets within distance.
	public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask) {
		RaycastHit2D hit = new RaycastHit2D ();
		foreach (BoxCollider2D box in Live<BoxCollider2D> ())
			if ((layerMask & 1 << box.gameObject.layer) != 0) {
				Vector3 c = box.transform.position;
				float near = 0, far = distance;
				if (Slab (origin.x, direction.x, c.x, box.size.x / 2, ref near, ref far) && Slab (origin.y, direction.y, c.y, box.size.y / 2, ref near, ref far)) {
					hit.collider = box;
					distance = near;
				}
			}
		return hit;
	}

	// Narrows [near, far] along the ray to where it is within one axis of a box.
	static bool Slab (float origin, float direction, float centre, float half, ref float near, ref float far) {
		if (direction == 0) return Mathf.Abs (origin - centre) <= half;
		float t1 = (centre - half - origin) / direction, t2 = (centre + half - origin) / direction;
		near = Math.Max (near, Math.Min (t1, t2));
		far = Math.Min (far, Math.Max (t1, t2));
		return near <= far;
	}

	// Moves each body; a box it starts to overlap sends trigger or collision messages, and a solid
	// one puts the body back where it was and stops it. A contact ends when the body moves clear.
	internal static void Step () {
		foreach (Rigidbody2D body in Live<Rigidbody2D> ()) {
			Vector3 from = body.transform.position;
			body.transform.position = from + (Vector3)(body.velocity * Time.deltaTime);
			BoxCollider2D box = body.GetComponent<BoxCollider2D> ();
			if (box == null) continue;
			bool blocked = false, moved = body.velocity.x != 0 || body.velocity.y != 0;
			foreach (BoxCollider2D other in Live<BoxCollider2D> ().Where (o => o != box)) {
				bool solid = !box.isTrigger && !other.isTrigger;
				if (box.Overlaps (other)) {
					if (!body.contacts.Contains (other)) {
						body.contacts.Add (other);
						Touch (box, other, solid ? "OnCollisionEnter2D" : "OnTriggerEnter2D");
					}
					blocked |= solid;
				} else if (moved && body.contacts.Remove (other) && solid) {
					Touch (box, other, "OnCollisionExit2D");
				}
			}
			if (blocked) {
				body.transform.position = from;
				body.velocity = new Vector2 (0, 0);
			}
		}
	}

	static void Touch (BoxCollider2D a, BoxCollider2D b, string message) {
		Engine.Send (a.gameObject, message, Hit (b, message));
		Engine.Send (b.gameObject, message, Hit (a, message));
	}

	static object Hit (Collider2D other, string message) {
		return message.StartsWith ("OnTrigger") ? other : new Collision2D { gameObject = other.gameObject };
	}
}
}
