// Part of the engine stand-in that has no engine name: what the host does for a scene. It runs frames, keeps
// prefabs and Resources entries out of the scene, presses keys and hands a camera's image to its effects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> pending = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// One frame of the given length: Start before a script's first Update, Update, invokes, coroutines,
		// then the frame's destroys. What was destroyed between frames goes first.
		public static void Frame(float seconds)
		{
			Flush();
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] scripts = objects.ToArray().Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.live && !mb.started)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.live) Send(mb, "Update");
			}
			foreach (Invocation call in invokes.ToArray())
			{
				if (call.owner.destroyed) invokes.Remove(call);
				else if (call.owner.live && Time.time >= call.at)
				{
					if (call.repeatRate > 0f) call.at += call.repeatRate;
					else invokes.Remove(call);
					Send(call.owner, call.methodName);
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
				else if (coroutine.steppedInFrame != Time.frameCount && Time.time >= coroutine.resumeAt) coroutine.Step();
			}
			Flush();
			keys.Clear();
		}

		// Frames of step seconds until the given time has passed.
		public static void Run(float seconds, float step = 0.1f)
		{
			for (int i = (int)Math.Ceiling(seconds / step - 0.001f); i > 0; i--)
			{
				Frame(step);
			}
		}

		// The key is down during the next frame.
		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		public static GameObject Prefab(GameObject go)
		{
			go.outOfScene = true;
			go.Sync();
			return go;
		}

		public static void Resource(string path, GameObject go)
		{
			resources[path] = Prefab(go);
		}

		public static void Render(Camera camera, RenderTexture source, RenderTexture destination)
		{
			foreach (MonoBehaviour mb in camera.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				if (mb.live) Send(mb, "OnRenderImage", source, destination);
			}
		}

		// Empties the scene and restores time, keys, Resources and PlayerPrefs, for the next scene.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				try
				{
					if (go.transform.parent == null) DestroyNow(go);
				}
				catch (Exception)
				{
					// A script failing in OnDisable or OnDestroy does not stop the clean-up; the engine only logs it.
				}
			}
			objects.Clear();
			pending.Clear();
			invokes.Clear();
			coroutines.Clear();
			keys.Clear();
			resources.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll();
		}

		// Calls the script's method of that name, private ones too, if it has one taking these arguments.
		internal static bool Send(MonoBehaviour mb, string methodName, params object[] args)
		{
			string key = mb.GetType().FullName + "." + methodName + "/" + args.Length;
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null) return false;
			try
			{
				method.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		// A message to every script of the object, with the value or, for a method without parameters, without.
		internal static bool SendToAll(GameObject go, string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!mb.destroyed) received |= Send(mb, methodName, value) || Send(mb, methodName);
			}
			return received;
		}

		internal static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)(Object)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, copies);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, copies);
			}
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			copy.outOfScene = false;
			copy.Sync();
			return (T)copies[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject go = new GameObject(source.name);
			go.outOfScene = true;
			go.activeSelfValue = source.activeSelfValue;
			copies[source] = go;
			foreach (Component c in source.components)
			{
				if (c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Add(copy);
				copies[c] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = Clone(child.gameObject, copies);
				childCopy.outOfScene = false;
				childCopy.transform.Attach(go.transform);
			}
			return go;
		}

		// Fields that point inside the original point at the copy; events and their listeners are not copied.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(field.FieldType)
						|| typeof(Events.UnityEvent).IsAssignableFrom(field.FieldType)) continue;
					field.SetValue(to, Remap(field.GetValue(from), copies));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object[] array = value as Object[];
			if (array != null)
			{
				Object[] result = (Object[])array.Clone();
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = (Object)Remap(result[i], copies);
				}
				return result;
			}
			Object obj = value as Object;
			return (object)obj != null && copies.TryGetValue(obj, out Object copy) ? copy : value;
		}

		static void Flush()
		{
			for (int i = 0; i < pending.Count; i++)
			{
				if (pending[i].Value <= Time.time)
				{
					Object obj = pending[i].Key;
					pending.RemoveAt(i--);
					DestroyNow(obj);
				}
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.dying = true;
				go.Sync();
				Kill(go);
				go.transform.Attach(null);
			}
			else if (obj is Component && !(obj is Transform))
			{
				Kill((Component)obj);
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			else if (!(obj is Component))
			{
				obj.destroyed = true;
			}
		}

		static void Kill(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Kill(c);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Kill(child.gameObject);
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Kill(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.live)
			{
				mb.live = false;
				Send(mb, "OnDisable");
			}
			if (mb != null && mb.awoken) Send(mb, "OnDestroy");
			c.destroyed = true;
		}
	}
}
