// Stand-in for the Unity engine (UnityEngine): objects, components and game objects. Live game
// objects are kept in PlayerLoop.objects, which GameObject.Find searches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object exists)
		{
			return exists != null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>The script's name and its public fields; engine objects show by name.</summary>
		public override string ToString()
		{
			return GetType().Name + " {" + string.Join(", ", GetType().GetFields().Where(f => f.DeclaringType.IsSubclassOf(typeof(MonoBehaviour))).Select(f => f.Name + "=" + Show(f.GetValue(this)))) + "}";
		}

		static object Show(object value)
		{
			return value is Object o ? o.name : value;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();

		public Transform transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			PlayerLoop.objects.Add(this);
		}

		internal IEnumerable<Component> Components { get { return components; } }

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// Calls the public method of that name on each component, the value converted to its one
		/// parameter; a method returning IEnumerator is started as a coroutine.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				var method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= (value == null ? 0 : 1));
				if (method == null) continue;
				received = true;
				var parameters = method.GetParameters();
				PlayerLoop.Call(component, method, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.Find(o => o.name == name);
		}

		/// <summary>The object's name, position and each component's state.</summary>
		public override string ToString()
		{
			return name + " " + transform.position + ": " + string.Join("; ", components);
		}
	}
}
