// Stand-in for the Unity engine (UnityEngine), not Unity itself: the frame loop, the scene loads
// and the engine's services that the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// ce que le moteur fait pour l'hote (l'exemple) et les tests : scenes, frames, touches
	public static class Moteur
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objets = new List<GameObject>();
		internal static List<GameObject> aDetruire = new List<GameObject>();

		// un prefab reste hors de la scene : ni trouve, ni mis a jour
		public static GameObject Prefab(GameObject go)
		{
			Enleve(go, false);
			return go;
		}

		public static void Appuie(KeyCode touche) { Input.touches.Add(touche); }

		public static List<T> Composants<T>() where T : Component
		{
			List<T> liste = new List<T>();
			foreach (GameObject go in objets)
				if (go.actif) foreach (Component c in go.composants) if (c is T) liste.Add((T)c);
			return liste;
		}

		public static void Frame()
		{
			if (Application.aCharger != null) Charge();
			List<MonoBehaviour> nouveaux;
			while ((nouveaux = Composants<MonoBehaviour>().FindAll(b => !b.demarre)).Count > 0)
				foreach (MonoBehaviour b in nouveaux)
					if (b.gameObject.actif)
					{
						b.demarre = true;
						b.Appelle("Start");
					}
			// FixedUpdate runs exactly once per Frame here, while Unity runs it zero or more times
			// per frame depending on the elapsed time.
			Tous("FixedUpdate");
			Physics2D.Pas();
			Tous("Update");
			Input.touches.Clear();
			foreach (GameObject go in aDetruire)
			{
				go.transform.parent = null;
				Enleve(go, true);
			}
			aDetruire.Clear();
		}

		public static void Vide()
		{
			foreach (GameObject go in objets.ToArray()) Enleve(go, true);
			aDetruire.Clear();
			Input.touches.Clear();
			Physics2D.contacts.Clear();
			Application.aCharger = Application.loadedLevelName = null;
		}

		internal static void Eveille()
		{
			foreach (MonoBehaviour b in Composants<MonoBehaviour>())
				if (!b.eveille)
				{
					b.eveille = true;
					b.Appelle("Awake");
				}
		}

		static void Tous(string message)
		{
			foreach (MonoBehaviour b in Composants<MonoBehaviour>()) if (b.demarre) b.Appelle(message);
		}

		static void Charge()
		{
			string nom = Application.aCharger;
			Application.aCharger = null;
			foreach (GameObject go in objets.ToArray()) if (!go.garde && go.transform.parent == null) Enleve(go, true);
			Application.loadedLevelName = nom;
			scenes[nom]();
			Eveille();
		}

		static void Enleve(GameObject go, bool detruit)
		{
			objets.Remove(go);
			go.detruit = detruit;
			foreach (Component c in go.composants) c.detruit = detruit;
			foreach (Transform enfant in go.transform.enfants) Enleve(enfant.gameObject, detruit);
		}
	}

	public class Debug
	{
		/// <summary>
		/// Prints to standard output, unlike Unity, which writes to its Console window and log.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Time
	{
		/// <summary>
		/// Always 0.02 here, unlike Unity, where deltaTime is the duration of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public class Random
	{
		static System.Random generateur = new System.Random();

		public static int Range(int min, int max) { return generateur.Next(min, max); }
	}

	public class Input
	{
		internal static HashSet<KeyCode> touches = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode touche) { return touches.Contains(touche); }
	}

	public class Application
	{
		internal static string aCharger;
		public static string loadedLevelName;

		public static void LoadLevel(string name) { aCharger = name; }
	}
}
