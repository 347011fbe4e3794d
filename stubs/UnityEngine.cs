// Stand-in for the Unity engine: the members that src/ calls and example/ sets or reads.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// a live copy at position
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored here, unlike Unity, which gives the copy that
			// rotation.
			GameObject copy = new GameObject();
			copy.transform.position = position;
			foreach (MonoBehaviour component in original.components)
			{
				MonoBehaviour clone = (MonoBehaviour)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			GameObject.scene.Add(copy);
			return copy;
		}

		/// <summary>
		/// Removes the object at once, and a component passed here removes nothing, unlike Unity,
		/// which destroys either one at the frame's end.
		/// </summary>
		public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
	}

	public class GameObject : Object
	{
		// the live objects, which the host runs each frame
		public static List<GameObject> scene = new List<GameObject>();
		public Transform transform = new Transform();
		public List<MonoBehaviour> components = new List<MonoBehaviour>();

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		// Calls a method by name, public or not, as the engine does.
		public void SendMessage(string methodName, object value = null)
		{
			// Calls the method on this component only, unlike Unity, which sends the message to
			// every component on the object.
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, value == null ? null : new[] { value });
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Translate(Vector3 translation) => position += translation;
		/// <summary>
		/// Adds axis times angle to eulerAngles with no wrapping, so values can go negative. In
		/// Unity, eulerAngles reads back within 0 to 360.
		/// </summary>
		public void Rotate(Vector3 axis, float angle) => eulerAngles += axis * angle;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 back = new Vector3(0, 0, -1);
		public static Vector3 up = new Vector3(0, 1);

		public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Vector2
	{
		public float x, y;
		public static Vector2 zero;
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	// Plain statics that the host sets.
	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width;
	}

	public static class Application
	{
		public static RuntimePlatform platform;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
		// As in the engine, a touch counts as mouse button 0 too.
		public static bool GetMouseButton(int button) => mouseHeld || touchCount > 0;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// max excluded
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public class Animator
	{
		// the triggers set, oldest first, for the host to play
		public Queue<string> triggers = new Queue<string>();

		public void SetTrigger(string name) => triggers.Enqueue(name);
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}
}
