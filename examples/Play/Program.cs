// Fait la part du moteur : construit les scenes du jeu, joue leurs frames et lit les touches sur l'entree.
// Chaque ligne : un nombre N joue N frames, "space" appuie sur Espace et joue une frame ; puis une ligne d'etat.
using System;
using System.Collections.Generic;
using UnityEngine;

// Registers the scene builders, asks for the main menu, then drives the engine from standard input
// until the input ends. Each input line becomes a frame count that Moteur.Frame runs. A status
// line is then built from Application.loadedLevelName, the first tracked object found and the text
// of every active UI Text. Moteur calls the Scenes builders by name when a load takes effect, so
// Inscrit must run before the first frame.
Scenes.Inscrit();
// LoadLevel only records the name: the menu is built at the start of the first Frame, so the scene
// stays empty until a line is read.
Application.LoadLevel("MenuPrincipal");
string ligne;
while ((ligne = Console.ReadLine()) != null)
{
	int n = 1;
	if (ligne.Trim() == "space") Moteur.Appuie(KeyCode.Space);
	else int.TryParse(ligne, out n);
	for (int i = 0; i < n; i++) Moteur.Frame();
	// A level's pug is preferred, then the menu's pug_floating, then the cinematic's vaisseau;
	// Find skips inactive objects and prefabs.
	GameObject suivi = GameObject.Find("pug") ?? GameObject.Find("pug_floating") ?? GameObject.Find("vaisseau");
	string etat = Application.loadedLevelName + (suivi == null ? "" : " " + suivi.name + " " + suivi.transform.position);
	foreach (UnityEngine.UI.Text texte in Moteur.Composants<UnityEngine.UI.Text>()) etat += " | " + texte.text;
	Console.WriteLine(etat);
}

// les scenes, avec les valeurs de l'inspecteur
public static class Scenes
{
	public static void Inscrit()
	{
		Moteur.scenes["MenuPrincipal"] = MenuPrincipal;
		Moteur.scenes["Transition"] = Moteur.scenes["Cinematique"] = Transition;
		foreach (string niveau in new[] { "desert", "glace", "montagne", "jungle" }) Moteur.scenes[niveau] = Niveau;
	}

	public static void MenuPrincipal()
	{
		new GameObject("Joueur").AddComponent<Joueur>();
		MenuprincipalController menu = new GameObject("pug_floating").AddComponent<MenuprincipalController>();
		menu.vitesse = 400;
		menu.vitesse_rotation = 2;
		menu.liste_points = new List<GameObject>();
		for (int i = 0; i < 10; i++)
			menu.liste_points.Add(Objet("point" + i, null, i < 5 ? -600 : 600, 300 - 150 * (i % 5)));
	}

	public static void Transition()
	{
		Objet("vaisseau", null, 0, 200).AddComponent<ControllerCinematiqueVaisseau>().vitesseVaisseau = 10;
		string[] planetes = { "depart", "planete1", "planete2", "planete3", "planete4", "planete5", "arrivee" };
		for (int i = 0; i < planetes.Length; i++) Objet(planetes[i], null, -600 + 200 * i, 0);
		GameObject pressSpace = Objet("PressSpace", null, 0, -200);
		pressSpace.transform.localScale = new Vector3(3, 3, 1);
		pressSpace.AddComponent<PressPlayController>();
		pressSpace.AddComponent<UnityEngine.UI.Text>().text = "Press Space";
	}

	// desert, glace, montagne et jungle : l'ecran va de (-640, -400) a (640, 400), le sol est en haut des blocs a y = -144
	public static void Niveau()
	{
		Camera camera = Objet("Main Camera", null, 0, 0).AddComponent<Camera>();
		// A half height of 400 times the aspect of 1.6 gives a half width of 640, which is the
		// (-640, -400) to (640, 400) screen.
		camera.orthographicSize = 400;
		camera.aspect = 1.6f;

		GameObject pug = new GameObject("pug");
		pug.tag = "pug";
		pug.transform.position = new Vector3(-512, 0, -5);
		Rigidbody2D corps = pug.AddComponent<Rigidbody2D>();
		corps.mass = 2;
		// With Physics2D.gravity.y = -9.81 and a 0.02 s step, each frame lowers the vertical
		// velocity by 9.81 × 400 × 0.02 = 78.48.
		corps.gravityScale = 400;
		pug.AddComponent<Collider2D>().size = new Vector2(64, 64);
		pug.AddComponent<Animator>();
		pug_jump saut = pug.AddComponent<pug_jump>();
		saut.debutCast = Objet("debutCast", pug, -512, -34);
		// Both points are children, so they follow the pug; its 64-high box ends at y = -32, so
		// the line from -34 to -40 lies just under its feet.
		saut.finCast = Objet("finCast", pug, -512, -40);
		pug.AddComponent<Controller_pug>();
		pug.AddComponent<ControllerAnimation_pug>();

		segmentGenerator segments = Objet("segmentGenerator", null, 0, 0).AddComponent<segmentGenerator>();
		segments.basicBlocWidth = segments.segmentWidth = 128;
		segments.segmentHeight = 128;
		segments.initialScrollingSpeed = segments.finalScrollingSpeed = 1000;
		segments.levelLength = 3;
		segments.basicBloc = Moteur.Prefab(Bloc());
		GameObject piege = Bloc(), piegeMobile = Bloc();
		// The block is at y = 0 with a half height of 128, so the 64-high trap centred at 160
		// spans 128 to 192 and sits on top of its block.
		Boite("piege", piege, 0, 160, 64, 64).AddComponent<Die>();
		GameObject mobile = Boite("piege", piegeMobile, 0, 160, 64, 64);
		mobile.AddComponent<Die>();
		mobile.AddComponent<mouvementBlocY>().positions = new List<float> { -112, -80 };
		segments.usableBlocs = new List<GameObject> { Moteur.Prefab(piege), Moteur.Prefab(piegeMobile) };
		segments.endObject_ = Moteur.Prefab(Boite("fin", null, 0, 0, 64, 2000));
		segments.endObject_.AddComponent<End>();

		parallaxGenerator parallax = Objet("parallaxGenerator", null, 0, 0).AddComponent<parallaxGenerator>();
		parallax.plans = new List<GameObject> { Plan(500, 300, 100), Plan(800, 200, 200) };

		GameObject hud = Objet("HUDVie", null, -560, 360);
		hud.AddComponent<HUDController>();
		Objet("texte", hud, -520, 360).AddComponent<UnityEngine.UI.Text>();
	}

	static GameObject Objet(string nom, GameObject parent, float x, float y)
	{
		GameObject objet = new GameObject(nom);
		objet.transform.position = new Vector3(x, y, 0);
		if (parent != null) objet.transform.parent = parent.transform;
		return objet;
	}

	// un piege ou une fin : une boite que le pug traverse
	static GameObject Boite(string nom, GameObject parent, float x, float y, float largeur, float hauteur)
	{
		GameObject boite = Objet(nom, parent, x, y);
		Collider2D collider = boite.AddComponent<Collider2D>();
		collider.size = new Vector2(largeur, hauteur);
		// Physics2D.Pas neither stops a body in a trigger nor pushes it out, and sends
		// OnTriggerEnter2D instead of OnCollisionEnter2D.
		collider.isTrigger = true;
		return boite;
	}

	static GameObject Bloc()
	{
		GameObject bloc = Objet("bloc", null, 0, 0);
		bloc.tag = "ground";
		bloc.AddComponent<Collider2D>().size = new Vector2(256, 256);
		bloc.AddComponent<segmentControler>();
		return bloc;
	}

	static GameObject Plan(float largeur, float hauteur, float vitesse)
	{
		GameObject plan = Objet("plan", null, 0, 0);
		plan.AddComponent<Renderer>().size = new Vector2(largeur, hauteur);
		plan.AddComponent<scrollControler>().movingSpeed = vitesse;
		return Moteur.Prefab(plan);
	}
}
