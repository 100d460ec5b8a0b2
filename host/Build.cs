// Small helpers that make a scene's objects in code: named objects under a parent, scripts,
// labels, sprites and tappable buttons.
using UnityEngine;

namespace Host
{
	public static class Build
	{
		public static GameObject Obj(string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.parent = parent.transform;
			return go;
		}

		public static GameObject Obj(string name, GameObject parent, string tag)
		{
			GameObject go = Obj(name, parent);
			go.tag = tag;
			return go;
		}

		/// <summary>A tappable object: a collider and the script that takes the tap.</summary>
		public static T Button<T>(string name, GameObject parent) where T : Component, new()
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<Collider>();
			return go.AddComponent<T>();
		}

		public static UILabel Label(string name, GameObject parent, string text)
		{
			UILabel label = Obj(name, parent).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		public static UISprite Sprite(string name, GameObject parent, string spriteName)
		{
			UISprite sprite = Obj(name, parent).AddComponent<UISprite>();
			sprite.spriteName = spriteName;
			return sprite;
		}

		/// <summary>An asset: out of the scene, copied by Instantiate or Resources.Load.</summary>
		public static GameObject Prefab(string name)
		{
			return Engine.MakePrefab(new GameObject(name));
		}
	}
}
