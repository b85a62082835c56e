// Stand-in for the Unity engine's GameObject: components, activation and the messages that go with it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		// Kept out of the scene: a prefab or a Resources entry gets no messages and is not found.
		internal bool outOfScene;
		internal bool dying;

		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components) : this(name)
		{
			Add(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			foreach (Type type in components)
			{
				if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
			}
		}

		internal GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelfValue || dying || destroyed) return false;
				return transform.parent == null ? !outOfScene : transform.parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			activeSelfValue = value;
			Sync();
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed) return t;
			}
			return default(T);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (FindComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			Add(component);
			Sync();
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// Here the message reaches the scripts even on an inactive object, unlike Unity, which
		/// sends no messages to inactive GameObjects.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Report(Host.SendToAll(this, methodName, value), methodName, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				received |= Host.SendToAll(t.gameObject, methodName, null);
			}
			Report(received, methodName, options);
		}

		static void Report(bool received, string methodName, SendMessageOptions options)
		{
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		Component FindComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is Transform t) transform = t;
		}

		// Sends Awake, OnEnable and OnDisable to what has just become live or stopped being live, down the tree.
		internal void Sync()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (activeInHierarchy && !mb.awoken)
				{
					mb.awoken = true;
					Host.Send(mb, "Awake");
				}
				bool live = activeInHierarchy && mb.enabled;
				if (live != mb.live)
				{
					mb.live = live;
					Host.Send(mb, live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Sync();
			}
		}
	}
}
