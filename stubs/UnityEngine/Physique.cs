// Stand-in for the Unity engine (UnityEngine), not Unity itself: a 2D physics of boxes, without rotation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal bool Touche(Collider2D autre)
		{
			Vector3 a = transform.position, b = autre.transform.position;
			return Math.Abs(a.x - b.x) <= (size.x + autre.size.x) / 2 && Math.Abs(a.y - b.y) <= (size.y + autre.size.y) / 2;
		}

		// ou le segment de a a b entre dans la boite, de 0 a 1, ou MaxValue s'il ne la coupe pas
		internal float Coupe(Vector2 a, Vector2 b)
		{
			Vector3 p = transform.position;
			float[] debut = { a.x, a.y }, pas = { b.x - a.x, b.y - a.y }, centre = { p.x, p.y }, demi = { size.x / 2, size.y / 2 };
			float entree = 0, sortie = 1;
			for (int k = 0; k < 2; k++)
			{
				if (pas[k] == 0)
				{
					if (Math.Abs(debut[k] - centre[k]) > demi[k]) return float.MaxValue;
					continue;
				}
				float t1 = (centre[k] - demi[k] - debut[k]) / pas[k], t2 = (centre[k] + demi[k] - debut[k]) / pas[k];
				entree = Math.Max(entree, Math.Min(t1, t2));
				sortie = Math.Min(sortie, Math.Max(t1, t2));
			}
			return entree <= sortie ? entree : float.MaxValue;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;

		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x / mass * Time.deltaTime, velocity.y + force.y / mass * Time.deltaTime);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static RaycastHit2D Linecast(Vector2 debut, Vector2 fin)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float premier = float.MaxValue;
			foreach (Collider2D boite in Moteur.Composants<Collider2D>())
			{
				float t = boite.Coupe(debut, fin);
				if (t < premier)
				{
					premier = t;
					hit.collider = boite;
				}
			}
			return hit;
		}

		// un pas : la gravite et la vitesse deplacent chaque corps, puis les contacts envoient leurs messages
		internal static void Pas()
		{
			float dt = Time.deltaTime;
			List<Collider2D> boites = Moteur.Composants<Collider2D>();
			HashSet<(Collider2D, Collider2D)> touches = new HashSet<(Collider2D, Collider2D)>();
			foreach (Rigidbody2D corps in Moteur.Composants<Rigidbody2D>())
			{
				Vector2 v = corps.velocity = new Vector2(corps.velocity.x + gravity.x * corps.gravityScale * dt, corps.velocity.y + gravity.y * corps.gravityScale * dt);
				Vector3 p = corps.transform.position;
				corps.transform.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
				Collider2D boite = corps.GetComponent<Collider2D>();
				foreach (Collider2D autre in boites)
				{
					if (autre.gameObject == corps.gameObject || !boite.Touche(autre)) continue;
					// Only a body that is falling or at rest is stopped, by placing it on top of
					// the solid box; unlike Unity's solver, nothing blocks motion sideways or
					// upwards.
					if (!autre.isTrigger && v.y <= 0)
					{
						p = corps.transform.position;
						corps.transform.position = new Vector3(p.x, autre.transform.position.y + (autre.size.y + boite.size.y) / 2, p.z);
						corps.velocity = new Vector2(v.x, 0);
					}
					touches.Add((boite, autre));
					if (!contacts.Contains((boite, autre))) Envoie(boite, autre, autre.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
				}
			}
			foreach ((Collider2D boite, Collider2D autre) in contacts)
				if (!touches.Contains((boite, autre)) && !autre.isTrigger) Envoie(boite, autre, "OnCollisionExit2D");
			contacts = touches;
		}

		static void Envoie(Collider2D a, Collider2D b, string message)
		{
			a.gameObject.Envoie(message, b.isTrigger ? b : new Collision2D { gameObject = b.gameObject });
			b.gameObject.Envoie(message, b.isTrigger ? a : new Collision2D { gameObject = a.gameObject });
		}
	}
}
