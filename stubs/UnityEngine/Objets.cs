// Stand-in for the Unity engine (UnityEngine), not Unity itself: objects, components and behaviours.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool detruit;

		// un objet detruit vaut null, comme dans Unity
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.detruit; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original)
		{
			GameObject copie = ((GameObject)original).Copie();
			copie.name += "(Clone)";
			Moteur.Eveille();
			return copie;
		}

		/// <summary>
		/// Only game objects can be destroyed here: a component fails the cast, whereas Unity
		/// removes just that component.
		/// </summary>
		public static void Destroy(Object o) { Moteur.aDetruire.Add((GameObject)o); }
		public static void DestroyObject(Object o) { Destroy(o); }
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).garde = true; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool actifSoi = true, garde;
		internal List<Component> composants = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Moteur.objets.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		internal bool actif { get { return actifSoi && (transform.parent == null || transform.parent.gameObject.actif); } }

		public static GameObject Find(string name) { return Moteur.objets.Find(o => o.name == name && o.actif); }

		public void SetActive(bool valeur) { actifSoi = valeur; }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component, new()
		{
			// The new component gets no Awake here until Moteur runs Eveille, unlike Unity, which
			// calls Awake inside AddComponent on an active object.
			T c = new T();
			c.gameObject = this;
			composants.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)composants.Find(c => c is T); }

		public T GetComponentInChildren<T>() where T : Component
		{
			T c = GetComponent<T>();
			foreach (Transform enfant in transform.enfants)
				if (ReferenceEquals(c, null)) c = enfant.gameObject.GetComponentInChildren<T>();
			return c;
		}

		internal void Envoie(string message, object argument)
		{
			foreach (MonoBehaviour b in composants.OfType<MonoBehaviour>().ToList()) b.Appelle(message, argument);
		}

		internal GameObject Copie()
		{
			GameObject copie = new GameObject(name);
			copie.tag = tag;
			copie.composants.Clear();
			foreach (Component c in composants) copie.composants.Add(c.Copie(copie));
			foreach (Transform enfant in transform.enfants) enfant.gameObject.Copie().transform.parent = copie.transform;
			return copie;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		internal virtual Component Copie(GameObject copie)
		{
			// The copy shares any list or array a field holds with the original, unlike Unity's
			// Instantiate, which copies serialized fields.
			Component c = (Component)MemberwiseClone();
			c.gameObject = copie;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool eveille, demarre;

		// les messages (Awake, Start, Update...) sont trouves par leur nom, publics ou non
		internal void Appelle(string message, params object[] arguments)
		{
			MethodInfo methode = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (methode != null && gameObject.actif)
				methode.Invoke(this, BindingFlags.DoNotWrapExceptions, null, methode.GetParameters().Length == 0 ? null : arguments, null);
		}
	}

	public class Transform : Component
	{
		Vector3 monde;
		Transform pere;
		internal List<Transform> enfants = new List<Transform>();

		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			get { return monde; }
			set
			{
				foreach (Transform enfant in enfants) enfant.position = enfant.monde + (value - monde);
				monde = value;
			}
		}

		public Transform parent
		{
			get { return pere; }
			set
			{
				if (pere != null) pere.enfants.Remove(this);
				pere = value;
				if (value != null) value.enfants.Add(this);
			}
		}

		internal override Component Copie(GameObject copie)
		{
			Transform t = (Transform)base.Copie(copie);
			t.pere = null;
			t.enfants = new List<Transform>();
			return t;
		}
	}

	public class Camera : Component
	{
		public float orthographicSize = 5, aspect = 1;

		/// <summary>
		/// Returns the first camera of any tag here, unlike Unity, which looks for an enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Moteur.Composants<Camera>().FirstOrDefault(); } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (2 * v.x - 1) * orthographicSize * aspect, p.y + (2 * v.y - 1) * orthographicSize, p.z + v.z);
		}
	}

	public class Renderer : Component
	{
		public Vector2 size;

		public Bounds bounds { get { return new Bounds { extents = new Vector3(size.x / 2, size.y / 2) }; } }
	}

	public class Animator : Component
	{
		Dictionary<string, bool> valeurs = new Dictionary<string, bool>();

		public void SetBool(string nom, bool valeur) { valeurs[nom] = valeur; }

		public bool GetBool(string nom)
		{
			bool valeur;
			valeurs.TryGetValue(nom, out valeur);
			return valeur;
		}
	}

	public class GUITexture : Component { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
