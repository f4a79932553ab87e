// Stand-in for the game engine, written for this project: bodies, sphere colliders, joints, and the frame loop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public float mass = 1f;

		public bool freezeRotation;

		internal float force;

		public void AddRelativeForce(Vector3 relativeForce) => AddForce(transform.rotation * relativeForce);

		public void AddRelativeForce(float x, float y, float z) => AddRelativeForce(new Vector3(x, y, z));

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = away.magnitude;
			if (distance > 0f && distance < explosionRadius)
			{
				AddForce(away * (explosionForce * (1f - distance / explosionRadius) / distance));
			}
		}

		private void AddForce(Vector3 f)
		{
			velocity = velocity + f * (Time.deltaTime / mass);
			force += f.magnitude;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>
		/// Every collider is a sphere of this radius here; Unity's base Collider class has no
		/// radius.
		/// </summary>
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class FixedJoint : Component
	{
		public Rigidbody connectedBody;

		public float breakForce = float.PositiveInfinity;

		internal Vector3? offset;
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius) => Engine.All<Collider>().Where(c => (c.transform.position - position).magnitude <= radius + c.radius).ToArray();
	}

	public static class Engine
	{
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Frame()
		{
			foreach (MonoBehaviour b in All<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start", null);
			}
			Step();
			All<MonoBehaviour>().ForEach(b => Send(b, "Update", null));
			All<MonoBehaviour>().ForEach(b => Send(b, "LateUpdate", null));
			Input.last = new HashSet<string>(Input.held);
			All<ParticleSystem>().ForEach(p => p.frames++);
			if (SceneManager.pending >= 0)
			{
				int index = SceneManager.pending;
				SceneManager.pending = -1;
				GameObject.scene.ToList().ForEach(Object.Destroy);
				touching.Clear();
				SceneManager.builder(index);
			}
		}

		/// <summary>
		/// Bodies only move by their velocity: no gravity acts and solid colliders pass through
		/// each other, unlike Unity, where a rigidbody falls by default and solid bodies are pushed
		/// apart.
		/// </summary>
		private static void Step()
		{
			foreach (Rigidbody body in All<Rigidbody>())
			{
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			foreach (FixedJoint joint in All<FixedJoint>().Where(j => j.connectedBody))
			{
				Vector3 to = joint.connectedBody.transform.position;
				joint.offset = joint.offset ?? joint.transform.position - to;
				joint.transform.position = to + joint.offset.Value;
			}
			List<Collider> c = All<Collider>();
			HashSet<(Collider, Collider)> now = c.SelectMany((a, i) => c.Skip(i + 1).Where(b => (a.GetComponent<Rigidbody>() || b.GetComponent<Rigidbody>()) && (a.transform.position - b.transform.position).magnitude <= a.radius + b.radius).Select(b => (a, b))).ToHashSet();
			foreach ((Collider a, Collider b) in now)
			{
				Contact(a, b, touching.Contains((a, b)) ? "Stay" : "Enter");
			}
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
			{
				Contact(a, b, "Exit");
			}
			touching = now;
			foreach (FixedJoint joint in All<FixedJoint>())
			{
				Rigidbody body = joint.GetComponent<Rigidbody>();
				if (body && body.force > joint.breakForce)
				{
					joint.gameObject.SendMessage("OnJointBreak", body.force);
					Object.Destroy(joint);
				}
			}
			All<Rigidbody>().ForEach(b => b.force = 0f);
		}

		private static void Contact(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				a.gameObject.SendMessage("OnTrigger" + phase, b);
				b.gameObject.SendMessage("OnTrigger" + phase, a);
			}
			else if (phase != "Exit")
			{
				// Solid pairs never get OnCollisionExit here, unlike Unity.
				a.gameObject.SendMessage("OnCollision" + phase, new Collision { gameObject = b.gameObject });
				b.gameObject.SendMessage("OnCollision" + phase, new Collision { gameObject = a.gameObject });
			}
		}

		internal static List<T> All<T>() where T : Component => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

		internal static void Send(MonoBehaviour b, string method, object value)
		{
			// GetMethod finds only public methods, unlike Unity, which also calls private message
			// methods such as a private Update.
			MethodInfo m = b.GetType().GetMethod(method);
			if (m != null && b && b.gameObject.activeSelf)
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}
}
