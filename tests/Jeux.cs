/*
 * Plays the game's scenes through Moteur with no real engine running. Each test loads a scene with
 * Application.LoadLevel and advances it with Moteur.Frame. It presses Space through Moteur.Appuie,
 * then checks the objects and components it finds by name or by type. Menu comes first in every
 * test, because the Joueur it returns carries vie and niveau_cours into the scenes loaded after
 * it. The tests only read loadedLevelName after a further frame has played.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Chaque test joue les scenes de l'exemple frame par frame, comme le jeu. L'etat du moteur est statique :
// les tests d'une classe passent un a la fois, et chacun le vide avant de jouer.
public class Jeux
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one. Vide comes first
	/// so that Inscrit registers the scenes on an emptied engine.
	/// </summary>
	public Jeux()
	{
		Moteur.Vide();
		Scenes.Inscrit();
	}

	/// <summary>
	/// The pug is looked up on every access, not cached, so after a restart or reload it is the
	/// current scene's pug.
	/// </summary>
	static GameObject pug { get { return GameObject.Find("pug"); } }

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Moteur.Frame();
	}

	/// <summary>
	/// One frame follows the press so the scripts see Space during that frame.
	/// </summary>
	static void Espace()
	{
		Moteur.Appuie(KeyCode.Space);
		Moteur.Frame();
	}

	/// <summary>
	/// The scene's objects are only looked up after this extra frame.
	/// </summary>
	static void Charge(string scene)
	{
		Application.LoadLevel(scene);
		Moteur.Frame();
	}

	/// <summary>
	/// Tests change vie or niveau_cours on this Joueur before loading a level, and the level then
	/// reads them.
	/// </summary>
	static Joueur Menu()
	{
		Charge("MenuPrincipal");
		return GameObject.Find("Joueur").GetComponent<Joueur>();
	}

	// joue jusqu'a ce que la condition tienne ; si saute, Espace quand un piege arrive a portee de saut
	static void JoueJusqua(Func<bool> condition, bool saute)
	{
		// The loop stops after 2000 frames, so a condition that never holds fails the Assert below
		// instead of hanging the test.
		for (int i = 0; i < 2000 && !condition(); i++)
		{
			// Space is pressed when a Die trap is more than 230 and at most 250 units ahead of the
			// pug, e.g. a trap at x 100 with the pug at -140 is 240 ahead.
			if (saute && Moteur.Composants<Die>().Any(d => d.transform.position.x - pug.transform.position.x is > 230 and <= 250)) Espace();
			else Moteur.Frame();
		}
		Assert.True(condition());
	}

	[Fact]
	public void LeMenuFaitFlotterLePugDUnPointAUnAutrePuisEspaceMeneALaTransition()
	{
		Joueur joueur = Menu();
		GameObject flottant = GameObject.Find("pug_floating");
		List<Vector3> points = flottant.GetComponent<MenuprincipalController>().liste_points.Select(p => p.transform.position).ToList();
		float depart = flottant.transform.position.x;
		// Play until the floating pug sits exactly on one of the listed points. It must have moved
		// over 1000 units horizontally and be tilted.
		JoueJusqua(() => points.Contains(flottant.transform.position), false);
		Assert.True(Math.Abs(flottant.transform.position.x - depart) > 1000);
		Assert.NotEqual(0, flottant.transform.rotation.eulerAngles.z);
		Espace();
		// niveau_cours is raised on the Space frame itself, while the scene switch only shows
		// after one more frame.
		Assert.Equal(1, joueur.niveau_cours);
		Moteur.Frame();
		Assert.Equal("Transition", Application.loadedLevelName);
	}

	[Fact]
	public void PressSpaceOscilleEntreSesEchellesMinEtMax()
	{
		Menu().niveau_cours = 1;
		Charge("Transition");
		JoueJusqua(() => GameObject.Find("PressSpace") != null, false);
		PressPlayController texte = GameObject.Find("PressSpace").GetComponent<PressPlayController>();
		List<float> echelles = new List<float>();
		for (int i = 0; i < 100; i++, Moteur.Frame()) echelles.Add(texte.transform.localScale.x);
		// The extremes may overshoot maxScale or minScale by up to one vitesse step.
		Assert.InRange(echelles.Max(), texte.maxScale, texte.maxScale + texte.vitesse);
		Assert.InRange(echelles.Min(), texte.minScale - texte.vitesse, texte.minScale);
	}

	[Fact]
	public void LeVaisseauVaDeLaPlaneteDuDernierNiveauALaSuivantePuisEspaceChargeLeNiveau()
	{
		Menu().niveau_cours = 3;
		Charge("Transition");
		GameObject vaisseau = GameObject.Find("vaisseau");
		// With niveau_cours 3 the ship starts 10 units right of planete2 and must end on
		// planete3's x.
		Assert.Equal(GameObject.Find("planete2").transform.position.x + 10, vaisseau.transform.position.x);
		JoueJusqua(() => GameObject.Find("PressSpace") != null, false);
		Assert.Equal(GameObject.Find("planete3").transform.position.x, vaisseau.transform.position.x);
		Espace();
		Moteur.Frame();
		Assert.Equal("montagne", Application.loadedLevelName);
	}

	[Fact]
	public void LeSolRemplitLEcranDefileEtAmeneSesBlocsPuisLaFin()
	{
		Menu();
		Charge("desert");
		// The pug is deactivated so it cannot die and stop the scrolling.
		pug.SetActive(false);
		segmentGenerator generateur = GameObject.Find("segmentGenerator").GetComponent<segmentGenerator>();
		generateur.finalScrollingSpeed = 2500;
		Moteur.Frame();
		List<segmentControler> blocs = Moteur.Composants<segmentControler>();
		// Every 32 units across -640 to 640 must have a block within 128 units, so the blocks
		// cover the whole width.
		for (float x = -640; x <= 640; x += 32) Assert.Contains(blocs, b => Math.Abs(b.transform.position.x - x) <= 128);
		float avant = blocs[0].transform.position.x;
		Moteur.Frame();
		// One frame moves a block left by scrollingSpeed times deltaTime, compared to 3 decimals.
		Assert.Equal(avant - generateur.scrollingSpeed * Time.deltaTime, blocs[0].transform.position.x, 3);
		HashSet<Die> pieges = new HashSet<Die>();
		JoueJusqua(() =>
		{
			foreach (Die piege in Moteur.Composants<Die>())
				if (pieges.Add(piege)) Assert.Equal(pieges.Count / 3f, generateur.getProgression());
			return Moteur.Composants<End>().Count > 0;
		}, false);
		Assert.Equal(3, pieges.Count);
		// By the time End appears, the first block has been removed.
		Assert.True(blocs[0] == null);
		Dictionary<Transform, float> xs = Moteur.Composants<segmentControler>().ToDictionary(b => b.transform, b => b.transform.position.x);
		Moteur.Frame();
		// Blocks keep scrolling at scrollingSpeed after End appears.
		foreach (var x in xs) Assert.Equal(x.Value - generateur.scrollingSpeed * Time.deltaTime, x.Key.position.x, 3);
	}

	[Fact]
	public void LesPlansCouvrentLEcranDefilentEtReviennentApresLeurVoisin()
	{
		Menu();
		Charge("desert");
		pug.SetActive(false);
		parallaxGenerator parallax = GameObject.Find("parallaxGenerator").GetComponent<parallaxGenerator>();
		Moteur.Frame();
		scrollControler plan = Moteur.Composants<scrollControler>()[0];
		float avant = plan.transform.position.x;
		Moteur.Frame();
		// A plane moves by its own movingSpeed scaled by the generator's speedMultiplicator.
		Assert.Equal(avant - plan.movingSpeed * parallax.speedMultiplicator * Time.deltaTime, plan.transform.position.x, 3);
		Frames(300);
		// Planes sharing a movingSpeed form one layer. Each layer must span the screen, with
		// neighbours exactly one width apart, so a plane that comes back lands right after its
		// neighbour.
		foreach (var plans in Moteur.Composants<scrollControler>().GroupBy(p => p.movingSpeed))
		{
			float largeur = 2 * plans.First().GetComponent<Renderer>().bounds.extents.x;
			List<float> xs = plans.Select(p => p.transform.position.x).OrderBy(x => x).ToList();
			Assert.True(xs[0] - largeur / 2 <= -640 && xs.Last() + largeur / 2 >= 640);
			for (int i = 1; i < xs.Count; i++) Assert.Equal(largeur, xs[i] - xs[i - 1], 2);
		}
	}

	[Fact]
	public void EspaceSauteDeuxFoisPuisPlongeEtLeSolRemetLesSauts()
	{
		Menu();
		Charge("desert");
		pug_jump saut = pug.GetComponent<pug_jump>();
		// The pug starts the level in a jump, so Space is only tested after it has landed.
		Assert.True(saut.isJumping);
		JoueJusqua(() => !saut.isJumping, false);
		Espace();
		Assert.True(saut.isJumping && pug.rigidbody2D.velocity.y > 0);
		Frames(5);
		Espace();
		Assert.True(saut.isSecondJumping && pug.rigidbody2D.velocity.y > 0);
		Espace();
		// The third press dashes downward instead of jumping again.
		Assert.True(saut.isDashing && pug.rigidbody2D.velocity.y < 0);
		JoueJusqua(() => !saut.isJumping, false);
		// Landing clears the second jump and the dash as well.
		Assert.False(saut.isSecondJumping || saut.isDashing);
	}

	[Fact]
	public void LAnimatorSuitLePugEtResetLeRemetEnCourse()
	{
		Menu();
		Charge("desert");
		Animator animator = pug.GetComponent<Animator>();
		JoueJusqua(() => animator.GetBool("Course"), false);
		Espace();
		Assert.True(animator.GetBool("Jump") && !animator.GetBool("Course"));
		Espace();
		Assert.True(animator.GetBool("DoubleJump") && !animator.GetBool("Jump"));
		Espace();
		Assert.True(animator.GetBool("Dash") && !animator.GetBool("DoubleJump"));
		// Without jumping, the pug runs into a trap and dies.
		JoueJusqua(() => pug.GetComponent<Controller_pug>().estMort, false);
		Assert.True(animator.GetBool("Mort") && !animator.GetBool("Course"));
		pug.GetComponent<ControllerAnimation_pug>().reset();
		Assert.True(animator.GetBool("Reset") && animator.GetBool("Course") && !animator.GetBool("Mort"));
	}

	[Fact]
	public void LeHUDAfficheLesViesAuDebutDuNiveau()
	{
		Menu().vie = 2;
		Charge("glace");
		Assert.Equal("x 2", GameObject.Find("HUDVie").GetComponentInChildren<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void UnPiegeCouteUneVieEspaceRecommenceEtSousZeroVieEspaceRameneAuMenu()
	{
		Joueur joueur = Menu();
		Charge("desert");
		Controller_pug controleur = pug.GetComponent<Controller_pug>();
		segmentGenerator generateur = GameObject.Find("segmentGenerator").GetComponent<segmentGenerator>();
		JoueJusqua(() => controleur.estMort, false);
		// One death takes vie from its starting 3 to 2. Scrolling stops until Space restarts the
		// level.
		Assert.Equal(2, joueur.vie);
		Assert.Equal("x 2", GameObject.Find("HUDVie").GetComponentInChildren<UnityEngine.UI.Text>().text);
		Assert.False(generateur.scrolling);
		Espace();
		Assert.True(generateur.scrolling && !controleur.estMort);
		// A restart puts the pug back at (-512, 0, -5).
		Assert.Equal(new Vector3(-512, 0, -5), pug.transform.position);
		joueur.vie = 0;
		JoueJusqua(() => controleur.estMort, false);
		Espace();
		Moteur.Frame();
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		// The old Joueur is destroyed on returning to the menu, and a fresh one starts again with
		// 3 lives.
		Assert.True(joueur == null);
		Assert.Equal(3, GameObject.Find("Joueur").GetComponent<Joueur>().vie);
	}

	[Fact]
	public void UneMortQuiLaisseZeroVieRecommenceEncoreLeNiveau()
	{
		Menu().vie = 1;
		Charge("desert");
		JoueJusqua(() => pug.GetComponent<Controller_pug>().estMort, false);
		Espace();
		Moteur.Frame();
		// A death that leaves 0 lives still restarts the level. Only going below zero leads back
		// to the menu.
		Assert.Equal("desert", Application.loadedLevelName);
		// The pug is looked up again in the reloaded scene.
		Assert.False(pug.GetComponent<Controller_pug>().estMort);
	}

	[Fact]
	public void LaFinDuNiveauMontePuisEspaceMeneVersLaPlaneteSuivante()
	{
		Joueur joueur = Menu();
		joueur.niveau_cours = 1;
		Charge("desert");
		// Jumping over every trap reaches the end, which raises niveau_cours from 1 to 2 and stops
		// the scrolling.
		JoueJusqua(() => pug.GetComponent<Controller_pug>().aFini, true);
		Assert.Equal(2, joueur.niveau_cours);
		Assert.False(GameObject.Find("segmentGenerator").GetComponent<segmentGenerator>().scrolling);
		Espace();
		Moteur.Frame();
		Assert.Equal("Transition", Application.loadedLevelName);
		// With niveau_cours 2 the ship starts beside planete1, as niveau_cours 3 started beside
		// planete2.
		Assert.Equal(GameObject.Find("planete1").transform.position.x + 10, GameObject.Find("vaisseau").transform.position.x);
	}

	[Fact]
	public void LeBlocMobileVaEtVientEntreSesPositionsEnDefilant()
	{
		Menu();
		Charge("desert");
		pug.SetActive(false);
		GameObject modele = GameObject.Find("segmentGenerator").GetComponent<segmentGenerator>().usableBlocs.First(b => b.GetComponentInChildren<mouvementBlocY>() != null);
		// A copy of the usable bloc holding a mouvementBlocY is placed at x 600 so it runs through
		// several frames on screen.
		GameObject bloc = (GameObject)UnityEngine.Object.Instantiate(modele);
		bloc.transform.position = new Vector3(600, -272, 0);
		Transform piege = bloc.GetComponentInChildren<mouvementBlocY>().transform;
		Frames(26);
		// The trap goes back and forth between y -80 and -112, reaching each every 26 frames.
		Assert.Equal(-80, piege.position.y);
		Frames(26);
		Assert.Equal(-112, piege.position.y);
		Frames(26);
		Assert.Equal(-80, piege.position.y);
		// Meanwhile the bloc scrolls 20 units per frame: 78 frames take it from 600 to -960.
		Assert.Equal(600 - 78 * 20, piege.position.x, 1);
	}

	[Fact]
	public void LeJoueurEstGardeEntreLesScenesEtUnSecondEstDetruit()
	{
		Joueur joueur = Menu();
		Charge("desert");
		Charge("MenuPrincipal");
		Moteur.Frame();
		// After returning to the menu and one more frame, only the first Joueur remains.
		Assert.Equal(new[] { joueur }, Moteur.Composants<Joueur>());
	}
}
