// A stand-in for the Unity engine (not the engine): its objects, components, scene and frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine{
	public class Object {
		static int nextInstanceID;
		int instanceID = ++nextInstanceID;

		public int GetInstanceID(){
			return instanceID;
		}

		/// <summary>
		/// Copies a GameObject with its children and components; the copy's MonoBehaviours wake.
		/// </summary>
		public static Object Instantiate(Object original){
			return ((GameObject)original).Clone(null);
		}

		public static T[] FindObjectsOfType<T>(){
			return GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
		}

		internal Object Copy(){
			Object copy = (Object)MemberwiseClone();
			copy.instanceID = ++nextInstanceID;
			return copy;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public string name;
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject(string name_ = "New Game Object"){
			name = name_;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		/// <summary>
		/// Runs the new component's Awake at once, as Unity does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			Add(component);
			return component;
		}

		void Add(Component component){
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour behaviour){
				behaviour.started = false;
				behaviour.Call("Awake");
			}
		}

		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>(){
			T found = GetComponent<T>();
			foreach(Transform child in transform.children){
				if(found == null){
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		internal GameObject Clone(Transform parent){
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.layer = layer;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			foreach(Component component in components.Where(c => !(c is Transform))){
				clone.Add((Component)component.Copy());
			}
			foreach(Transform child in transform.children.ToArray()){
				child.gameObject.Clone(clone.transform);
			}
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>(){
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Awake, Start and Update may be private: they are found by name, as Unity does.
		/// </summary>
		internal void Call(string method){
			for(Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType){
				MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if(m != null){
					m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		/// <summary>
		/// The host's part, not Unity's: runs one frame of the given seconds with the given touches.
		/// Each behaviour's Start runs before its first Update, then every Update once, in the order
		/// the objects were made.
		/// </summary>
		public static void RunFrame(float seconds, params Touch[] touches){
			Time.deltaTime = seconds;
			Time.time += seconds;
			Input.touches = touches;
			MonoBehaviour[] behaviours = FindObjectsOfType<MonoBehaviour>();
			foreach(MonoBehaviour b in behaviours.Where(b => !b.started)){
				b.started = true;
				b.Call("Start");
			}
			foreach(MonoBehaviour b in behaviours){
				b.Call("Update");
			}
		}

		/// <summary>
		/// The host's part, not Unity's: an empty scene, as when a new scene is loaded.
		/// </summary>
		public static void NewScene(){
			GameObject.scene.Clear();
		}
	}

	/// <summary>
	/// Rotation is only recorded: it moves nothing.
	/// </summary>
	public class Transform : Component {
		Transform parent_;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		/// <summary>
		/// Keeps the world position and scale, as Unity does.
		/// </summary>
		public Transform parent {
			get { return parent_; }
			set {
				Vector3 p = position, s = lossyScale;
				parent_?.children.Remove(this);
				parent_ = value;
				parent_?.children.Add(this);
				position = p;
				localScale = Divide(s, ParentScale);
			}
		}

		Vector3 ParentScale {
			get { return parent_ == null ? Vector3.one : parent_.lossyScale; }
		}

		public Vector3 position {
			get { return parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
			set { localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value); }
		}

		public Vector3 lossyScale {
			get { return Vector3.Scale(ParentScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 p){
			return position + Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p){
			return InverseTransformVector(p - position);
		}

		public Vector3 InverseTransformVector(Vector3 v){
			return Divide(v, lossyScale);
		}

		public void Rotate(Vector3 axis, float angle){
			localEulerAngles += axis * angle;
		}

		public Transform FindChild(string name){
			return children.Find(c => c.gameObject.name == name);
		}

		static Vector3 Divide(Vector3 a, Vector3 b){
			return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		}
	}
}
