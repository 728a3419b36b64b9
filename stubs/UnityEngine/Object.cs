// A stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = NewId();
		internal static int NewId() => ++lastId;
		internal bool destroyed;
		internal string nm;

		public string name
		{
			get => this is Component c ? c.go.nm : nm;
			set { if (this is Component c) c.go.nm = value; else nm = value; }
		}

		static bool Alive(Object o) => !(o is null) && !o.destroyed;
		// A destroyed object equals null, as the scripts rely on.
		public static bool operator ==(Object a, Object b) => Alive(a) ? (object)a == b : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : base.Equals(o);
		public override int GetHashCode() => id;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.go : (GameObject)original;
			GameObject clone = Engine.Clone(source, null);
			clone.nm = source.nm + "(Clone)";
			clone.transform.rotation = rotation;
			clone.transform.position = position;
			Engine.Enable(clone);
			return original is Component ? clone.comps[source.comps.IndexOf((Component)original)] : (Object)clone;
		}

		public static void Destroy(Object obj) => Engine.Destroy(obj);
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool active = true, prefab;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab, bool withTransform = true)
		{
			nm = name;
			this.prefab = prefab;
			if (withTransform)
				transform = AddComponent<Transform>();
			if (!prefab)
				Engine.objects.Add(this);
		}

		public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.go.activeInHierarchy);
		public Renderer renderer => GetComponent<Renderer>();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.go = this;
			Engine.Serialize(c);
			comps.Add(c);
			if (c is MonoBehaviour b && !prefab && activeInHierarchy)
				Engine.Send(b, "OnEnable");
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)comps.FirstOrDefault(c => c is T && !c.destroyed);

		/// <summary>
		/// Only sets the flag in this stub; Unity's SetActive also runs OnEnable or OnDisable on
		/// the object's enabled behaviours.
		/// </summary>
		public void SetActive(bool value) => active = value;

		// Active scene objects only; prefabs are not in the scene.
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.nm == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public Camera camera => GetComponent<Camera>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Renderer renderer => GetComponent<Renderer>();

		internal virtual Component Copy(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.go = owner;
			c.id = NewId();
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so switching it runs no OnEnable or OnDisable, unlike
		/// Unity's enabled property, which does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy(GameObject owner)
		{
			var c = (MonoBehaviour)base.Copy(owner);
			c.started = false;
			return c;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
	}

	public class Transform : Component, System.Collections.IEnumerable
	{
		Vector3 pos;
		Transform par;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Unlike Unity, turning a parent here leaves its children's rotation as it was; only
		/// position is passed down to children.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// World position; children move with their parent.
		public Vector3 position
		{
			get => pos;
			set => Shift(value - pos);
		}

		void Shift(Vector3 d)
		{
			pos = pos + d;
			foreach (Transform child in children)
				child.Shift(d);
		}

		public Transform parent
		{
			get => par;
			set
			{
				par?.children.Remove(this);
				par = value;
				value?.children.Add(this);
			}
		}

		// Enumerates the children, as Unity's Transform does.
		public System.Collections.IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

		internal override Component Copy(GameObject owner)
		{
			var t = (Transform)base.Copy(owner);
			t.par = null;
			t.children = new List<Transform>();
			return t;
		}
	}
}
