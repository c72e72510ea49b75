// A plain stand-in for the Unity engine: objects, components, transform math and a frame loop; nothing is rendered or simulated.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class Object {
	public string name;

	public static T Instantiate<T>(T original) where T : Object {
		var from = original as GameObject;
		// Only a GameObject and its own components are copied here, not child objects. Unity
		// copies the whole hierarchy and also accepts a component, returning the matching
		// component of the copy.
		var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
		copy.components.Clear();
		foreach (var c in from.components) {
			var clone = (Component)c.MemberwiseClone();
			clone.gameObject = copy;
			copy.components.Add(clone);
		}
		copy.transform.parent = null;
		return copy as T;
	}
	public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
}

public class GameObject : Object {
	internal readonly List<Component> components = new();
	public string tag = "Untagged";
	public GameObject(string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public Transform transform => (Transform)components[0];
	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public bool CompareTag(string tag) => this.tag == tag;
	/// <summary>
	/// A message that no component handles is passed over silently here, unlike Unity, whose
	/// default SendMessage logs an error.
	/// </summary>
	public void SendMessage(string methodName, object value) => components.ToList().ForEach(c => Engine.Call(c, methodName, value));
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
	public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public class WaitForSeconds(float seconds) {
	internal readonly float seconds = seconds;
}

public class StateMachineBehaviour { }

public static class Engine {
	internal static readonly List<GameObject> objects = new();
	internal static readonly HashSet<Object> destroyed = new();
	static readonly HashSet<MonoBehaviour> started = new();
	static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new();
	static float time;

	// One frame of the given seconds: Start once on new behaviours, Update, due coroutines, then destroyed objects go.
	public static void Frame(float seconds) {
		Time.deltaTime = seconds * Time.timeScale;
		time += Time.deltaTime;
		var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		foreach (var b in behaviours.Where(started.Add)) Call(b, "Start");
		behaviours.ForEach(b => Call(b, "Update"));
		foreach (var c in waiting.Where(c => time >= c.at).ToList()) {
			waiting.Remove(c);
			Resume(c.owner, c.routine);
		}
		objects.RemoveAll(destroyed.Contains);
		waiting.RemoveAll(c => !objects.Contains(c.owner.gameObject));
		destroyed.Clear();
	}

	// Empties the scene, the prefs and the clock, for tests.
	public static void Clear() {
		objects.Clear();
		started.Clear();
		waiting.Clear();
		PlayerPrefs.ints.Clear();
		time = 0;
		Time.timeScale = 1;
	}

	internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
		// A yield of anything but WaitForSeconds is due at the current time. From Start or Update
		// it therefore resumes later in the same Frame, whereas Unity resumes a null yield on the
		// next frame.
		if (routine.MoveNext()) waiting.Add((owner, routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
	}

	internal static void Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
}

public class Transform : Component {
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Transform parent {
		get;
		set {
			var (p, r) = (position, rotation);
			field = value;
			(position, rotation) = (p, r);
		}
	}
	public Vector3 position {
		get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
		set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
	}
	public Quaternion rotation {
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
	}
	public void Translate(Vector3 translation) => position = position + rotation * translation;
	public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public static Vector3 left => new(-1, 0, 0);
	public static Vector3 down => new(0, -1, 0);
	public static Vector3 forward => new(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	public static float Distance(Vector3 a, Vector3 b) => ((N.Vector3)(a - b)).Length();
	public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
	public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
	public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

public struct Quaternion {
	const float Degree = System.MathF.PI / 180;
	N.Quaternion q;
	Quaternion(N.Quaternion q) => this.q = q;
	public static Quaternion identity => new(N.Quaternion.Identity);
	public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));
	public static Quaternion LookRotation(Vector3 forward) =>
		Euler(-System.MathF.Atan2(forward.y, new N.Vector2(forward.x, forward.z).Length()) / Degree, System.MathF.Atan2(forward.x, forward.z) / Degree, 0);
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Slerp(a.q, b.q, System.Math.Clamp(t, 0, 1)));
	internal Quaternion Inverse() => new(N.Quaternion.Inverse(q));
	public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
	public static Vector3 operator *(Quaternion a, Vector3 v) => N.Vector3.Transform(v, a.q);
}

public static class Time {
	public static float deltaTime, timeScale = 1;
}

public static class Random {
	static readonly System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class PlayerPrefs {
	internal static readonly Dictionary<string, int> ints = new();
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Debug {
	public static void Log(object message) => System.Console.WriteLine(message);
	public static void LogWarning(object message) => Log("Warning: " + message);
	public static void LogError(object message) => Log("Error: " + message);
}

public class Rigidbody : Component { public bool useGravity = true, isKinematic; }

public class Collider : Component { public bool isTrigger; }

public class BoxCollider : Collider { }

public class Animator : Component {
	public readonly List<string> triggers = new();
	public void SetTrigger(string name) => triggers.Add(name);
}

public class AudioClip : Object { }

public class AudioSource : Component {
	public bool isPlaying;
	public int plays;
	public readonly List<AudioClip> oneShots = new();
	/// <summary>
	/// isPlaying stays true until Stop, unlike Unity, where it turns false once a non-looping clip
	/// ends.
	/// </summary>
	public void Play() => (isPlaying, plays) = (true, plays + 1);
	public void Stop() => isPlaying = false;
	public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
}
