/*
 * Moves the ship along a fixed row of seven scene objects, depart, planete1 to planete5 and
 * arrivee, to show the trip toward the player's current level. The Joueur object is found, or
 * created from prefabsJoueur, and its niveau_cours sets both the starting planet (one index
 * before) and the destination. Each frame the ship slides right until it reaches the destination's
 * x. It then shows the PressSpace prompt and calls joueur.wait_debutNiveau().
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerCinematiqueVaisseau : MonoBehaviour {

	public GameObject vaisseau;
	public List<GameObject> planetes;
	public float vitesseVaisseau = 0.01f;
	
	private int niveauActuel;
	private int niveauDestination;

	private Joueur joueur;

	private GameObject pressSpace;
	public GameObject prefabsJoueur;

	// Use this for initialization
	void Start () {

		pressSpace = GameObject.Find("PressSpace");
		pressSpace.SetActive (false);

		GameObject joueurObj = GameObject.Find ("Joueur");


		if(joueurObj == null)
		{
			joueurObj = (GameObject) Instantiate(prefabsJoueur);
			joueurObj.name  = "Joueur";
		}

		joueur = joueurObj.GetComponent<Joueur> ();  

		Debug.Log("niveau_cours-1 = " + (joueur.niveau_cours-1));

		niveauActuel = joueur.niveau_cours-1;

		Debug.Log("niveau_cours = " + (joueur.niveau_cours));
		niveauDestination = joueur.niveau_cours;

		vaisseau = gameObject;

		planetes = new List<GameObject>();
		planetes.Add (GameObject.Find ("depart"));
		planetes.Add (GameObject.Find ("planete1"));
		planetes.Add (GameObject.Find ("planete2"));
		planetes.Add (GameObject.Find ("planete3"));
		planetes.Add (GameObject.Find ("planete4"));
		planetes.Add (GameObject.Find ("planete5"));
		planetes.Add (GameObject.Find ("arrivee"));



		// niveau_cours of 0 gives niveauActuel -1, so the ship starts at depart. niveau_cours of 3
		// starts it at planete2 and sends it toward planete3.
		if(niveauActuel >= 0)
		{
			vaisseau.transform.position = new Vector3(planetes[niveauActuel].transform.position.x, vaisseau.transform.position.y, vaisseau.transform.position.z);
		}else{

			vaisseau.transform.position = new Vector3(planetes[0].transform.position.x, vaisseau.transform.position.y, vaisseau.transform.position.z);
		}
		

	}
	
	// Update is called once per frame
	void Update () {

		niveauActuel = joueur.niveau_cours-1;
		niveauDestination = joueur.niveau_cours;

		if(niveauDestination < planetes.Count && niveauDestination >= 0)
		{
			if(vaisseau.transform.position.x < planetes[niveauDestination].transform.position.x)
			{
				// The step is a fixed amount per frame, not scaled by Time.deltaTime, so travel
				// speed follows the frame rate.
				vaisseau.transform.position = new Vector3(vaisseau.transform.position.x + vitesseVaisseau, vaisseau.transform.position.y, vaisseau.transform.position.z);
			}
		}

		// Once the ship is at or past the destination, this branch runs on every later frame, so
		// wait_debutNiveau is called again each frame.
		if(vaisseau.transform.position.x >= planetes[niveauDestination].transform.position.x)
		{
			
			pressSpace.SetActive (true);
			
			Debug.Log("niveau en cours : " + joueur.niveau_cours);
			
			joueur.wait_debutNiveau();
		}
	


	}
}
