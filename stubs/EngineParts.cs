// Stand-in for the game engine's built-in components: transform, renderer, material, collider,
// camera, line renderer, animation, and the ray casts against colliders taken as spheres.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
	}

	/// <summary>A parent offsets its children's position; a rotation turns only its own object.</summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Parent rotation and scale are ignored here, while Unity passes a child's local position
		/// through both, and rotation here is the local one alone rather than the parent's rotation
		/// times it.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 eulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Vector3 forward {
			get { return localRotation * Vector3.forward; }
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				SetParent(value);
				position = world;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name)
					return child;
			return null;
		}

		public void Translate(float x, float y, float z)
		{
			localPosition = localPosition + localRotation * new Vector3(x, y, z);
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation.x, translation.y, translation.z);
		}

		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Vector2 mainTextureOffset;

		public Material()
		{
			colors["_Color"] = Color.white;
		}

		public Material(Material source)
		{
			colors = new Dictionary<string, Color>(source.colors);
			mainTextureOffset = source.mainTextureOffset;
		}

		public Color color {
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Color GetColor(string propertyName)
		{
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : Color.black;
		}

		public void SetColor(string propertyName, Color c)
		{
			colors[propertyName] = c;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		/// <summary>The box the object's scale spans around its position.</summary>
		public Bounds bounds {
			get { return new Bounds(transform.position, transform.localScale); }
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			bool hit = false;
			foreach (GameObject go in Engine.objects.ToArray()) {
				Collider c = go.GetComponent<Collider>();
				// Only the first Collider on each object is tested, as a sphere, while Unity tests
				// each collider by its own shape.
				if (c == null || !c.enabled || !go.activeInHierarchy)
					continue;
				Vector3 toCenter = go.transform.position - origin;
				float along = Vector3.Dot(toCenter, d);
				float miss = toCenter.magnitude * toCenter.magnitude - along * along;
				if (miss > c.radius * c.radius)
					continue;
				float t = along - Mathf.Sqrt(c.radius * c.radius - miss);
				if (t < 0 || t > distance || hit && t >= hitInfo.distance)
					continue;
				hit = true;
				hitInfo.collider = c;
				hitInfo.distance = t;
				hitInfo.point = origin + d * t;
			}
			return hit;
		}
	}

	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera mainCamera {
			get {
				// The Camera's enabled flag is not checked, while Unity's Camera.main takes only
				// an enabled camera.
				foreach (GameObject go in Engine.objects.ToArray())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public string playing;
		public List<string> queue = new List<string>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// An unknown clip gets a new state here, while Unity returns null.
		/// </summary>
		public AnimationState this[string clip] {
			get {
				if (!states.ContainsKey(clip))
					states[clip] = new AnimationState();
				return states[clip];
			}
		}

		/// <summary>
		/// Only records the name and always returns true, while Unity returns false for a clip that
		/// is not there.
		/// </summary>
		public bool Play(string clip)
		{
			playing = clip;
			return true;
		}

		public void PlayQueued(string clip)
		{
			queue.Add(clip);
		}
	}
}
