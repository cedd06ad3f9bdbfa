// Stand-in for the Unity engine (UnityEngine): objects, components and their hierarchy.
// Only what the game's scripts call; no rendering, audio or physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	/// <summary>
	/// Any tag string is accepted here, while Unity throws for a tag that is not defined.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class Object
	{
		string mName = "";
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Player.QueueDestroy(obj); }
		public static void DestroyObject(Object obj) { Player.QueueDestroy(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.mPersistent = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		/// <summary>
		/// The rotation is ignored in this stub, while Unity applies it.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.position = position;
			return copy;
		}
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			if (copy.activeInHierarchy) Player.Awaken(copy);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name);
			go.tag = source.tag;
			go.mActive = source.mActive;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.CopyFrom(source.transform);
			if (parent != null) go.transform.SetParent(parent);
			foreach (Component c in source.mComponents)
			{
				if (c is Transform) continue;
				Component cc = go.AddComponentInternal(c.GetType());
				if (c is Behaviour) ((Behaviour)cc).mEnabled = ((Behaviour)c).mEnabled;
				map[c] = cc;
			}
			foreach (Transform child in source.transform.mChildren)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type t)
		{
			for (; t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && (f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly)
						yield return f;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			object mapped;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (v is Object || v.GetType().IsValueType) return v;
			var d = v as Delegate;
			if (d != null)
				return d.Target != null && map.ContainsKey(d.Target) ? Delegate.CreateDelegate(d.GetType(), map[d.Target], d.Method) : d;
			var arr = v as Array;
			if (arr != null)
			{
				Array na = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) na.SetValue(Remap(arr.GetValue(i), map), i);
				return na;
			}
			var list = v as IList;
			if (list != null)
			{
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) nl.Add(Remap(e, map));
				return nl;
			}
			object copy = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, copy, map);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActive = true;
		internal bool mPersistent;
		internal bool mAsset;
		readonly Transform mTransform;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			mTransform = (Transform)AddComponentInternal(typeof(Transform));
			Player.sObjects.Add(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy
		{
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool InScene { get { return !mDestroyed && !transform.root.gameObject.mAsset; } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			mActive = value;
			if (!was && activeInHierarchy) Player.Awaken(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in mComponents)
				if (c is T && !c.mDestroyed) return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)AddComponentInternal(typeof(T));
			if (activeInHierarchy) Player.Awaken(this);
			return c;
		}

		internal Component AddComponentInternal(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			foreach (FieldInfo f in SerializedFields(type))
			{
				Type ft = f.FieldType;
				if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(ft) || typeof(Delegate).IsAssignableFrom(ft)) continue;
				if (ft == typeof(string)) f.SetValue(c, "");
				else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsClass && (typeof(IList).IsAssignableFrom(ft) || (ft.Attributes & TypeAttributes.Serializable) != 0)) f.SetValue(c, Activator.CreateInstance(ft, true));
			}
			mComponents.Add(c);
			if (c is MonoBehaviour) Player.Register((MonoBehaviour)c);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Player.sObjects)
				if (go.name == name && go.InScene && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Player.sObjects)
				if (go.tag == tag && go.InScene && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
		public bool CompareTag(string t) { return mGameObject.tag == t; }
		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> mChildren = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Transform parent { get { return mParent; } set { SetParent(value); } }
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = p;
			if (p != null) p.mChildren.Add(this);
			position = world;
		}

		public Vector3 position
		{
			// A parent's rotation and scale are ignored here; position is just the sum of offsets.
			// Unity applies them.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Vector3 forward
		{
			get
			{
				float yaw = eulerAngles.y * Mathf.Deg2Rad, pitch = eulerAngles.x * Mathf.Deg2Rad;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
			set
			{
				Vector3 d = value.normalized;
				float yaw = (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg);
				float pitch = (float)(-Math.Asin(d.y) * Mathf.Rad2Deg);
				eulerAngles = new Vector3((pitch + 360f) % 360f, (yaw + 360f) % 360f, 0f);
			}
		}

		/// <summary>
		/// Only direct children are matched by exact name. Unity also takes paths such as "a/b".
		/// </summary>
		public Transform Find(string childName)
		{
			foreach (Transform c in mChildren)
				if (c.name == childName) return c;
			return null;
		}

		internal void CopyFrom(Transform t)
		{
			localPosition = t.localPosition;
			localScale = t.localScale;
			eulerAngles = t.eulerAngles;
		}
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mStarted;

		public void Invoke(string methodName, float time) { Player.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.AddInvoke(this, methodName, time, repeatRate); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			return Player.StartCoroutine(this, (IEnumerator)Player.Send(this, methodName), methodName);
		}
		public void StopCoroutine(string methodName) { Player.StopCoroutine(this, methodName); }
	}

	public class Coroutine
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal string mName;
		internal float mResumeAt;
		internal bool mStopped;
	}
}
