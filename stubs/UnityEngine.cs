// A plain stand-in for the Unity engine: only what src/ calls, so that it runs on .NET.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360, sin = MathF.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(turned.x, turned.y, turned.z);
		}
	}

	public static class Mathf
	{
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Time
	{
		/// <summary>
		/// In this stub this is a field that Engine.Frame sets to its argument; Unity's deltaTime
		/// is a read-only property that the engine measures.
		/// </summary>
		public static float deltaTime;
	}

	public static class Application
	{
		/// <summary>
		/// This stub fixes it at true, whereas Unity reports false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying = true;
	}

	public struct Color
	{
		public static Color red, white;
	}

	public struct Rect
	{
		public Vector2 min, max;
		public Rect(float x, float y, float width, float height) { min = new Vector2(x, y); max = new Vector2(x + width, y + height); }
	}

	public class GameObject
	{
		/// <summary>
		/// Here a new object's tag is null and any string can be assigned; Unity starts at
		/// "Untagged" and throws on a tag that is not defined.
		/// </summary>
		public string name, tag;
		public Transform transform;
		internal readonly List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			AddComponent<Transform>();
		}

		// A RectTransform takes the Transform's place.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			if (component is Transform newTransform)
			{
				components.Remove(transform);
				transform = newTransform;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() where T : Component => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		/// <summary>
		/// These are independent fields in this stub: setting parent or localPosition does not move
		/// position, and localEulerAngles has no link to rotation. Unity derives each of these from
		/// the others and the parent chain.
		/// </summary>
		public Vector3 position, localPosition, localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Transform parent;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation *= Quaternion.AngleAxis(yAngle, Vector3.up) * Quaternion.AngleAxis(xAngle, Vector3.right) * Quaternion.AngleAxis(zAngle, Vector3.forward);
		}

		// Unity turns about z, then x, then y.
		public Vector3 eulerAngles => new Vector3(
			Degrees(MathF.Asin(Mathf.Clamp(-forward.y, -1, 1))), Degrees(MathF.Atan2(forward.x, forward.z)), Degrees(MathF.Atan2(right.y, up.y)));

		static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	// A sphere of radius about its object's position.
	public class Collider : Component
	{
		public float radius;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction * (1 / MathF.Sqrt(Vector3.Dot(direction, direction)));
			foreach (Collider collider in Engine.scene.SelectMany(o => o.components).OfType<Collider>())
			{
				// t² + 2 b t + m·m - radius² = 0, NaN on a miss.
				Vector3 m = origin - collider.transform.position;
				float b = Vector3.Dot(m, d), t = -b - MathF.Sqrt(b * b - Vector3.Dot(m, m) + collider.radius * collider.radius);
				if (t >= 0 && t <= maxDistance)
				{
					maxDistance = t;
					hitInfo.point = origin + d * t;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public class ExecuteInEditMode : Attribute { }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

	// Holds the scene and runs it frame by frame.
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new();

		public static void NewScene() => scene.Clear();

		/// <summary>
		/// Unlike Unity, no Awake, OnEnable or FixedUpdate is sent.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			behaviours.Where(b => !b.started).ToList().ForEach(b =>
			{
				b.started = true;
				Call(b, "Start");
			});
			behaviours.ForEach(b => Call(b, "Update"));
			behaviours.ForEach(b => Call(b, "LateUpdate"));
		}

		static void Call(MonoBehaviour behaviour, string name) =>
			behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}
}
