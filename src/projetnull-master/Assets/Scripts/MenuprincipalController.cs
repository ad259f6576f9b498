/*
 * Runs the main menu. A floating pug drifts and spins between pairs of points, and pressing Space
 * ends the level on Joueur and starts Jeu's transition. attribution_parcours picks a random route
 * and resets the pug to its start. pugAleatoire moves the pug each frame and, once it has arrived,
 * may start a new route.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuprincipalController : MonoBehaviour {

	private GameObject pug ;
	public List<GameObject> liste_points;
	private bool sens;
	private bool flotte;
	private Vector3 position_depart ;
	private Vector3 position_arrivee ;
	private Joueur joueur;

	public float vitesse = 1;
	public float vitesse_rotation = 0.01f;
	public int proba = 100;

	// Use this for initialization
	void Start () {
		flotte = true;
		pug = GameObject.Find ("pug_floating");
		joueur = GameObject.Find ("Joueur").GetComponent<Joueur> ();
		attribution_parcours ();
	}
	
	// Update is called once per frame
	void Update () {
		pugAleatoire ();
		waitSpace ();
	}

	void waitSpace()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			joueur.finNiveau();
			Jeu.setTransition ();
		}

	}

	void pugAleatoire(){

		// With proba 100, Random.Range(0, 100) returns 0 to 99 and only 90 to 99 pass, so each
		// idle frame has a 10% chance of relaunching.
		if (!flotte && Random.Range (0, proba) >= proba - 10) {
			attribution_parcours();
		}

		if (flotte) {
			float step = vitesse * Time.deltaTime;
			
			pug.transform.position = Vector3.MoveTowards(pug.transform.position, position_arrivee, step);
		
			if(sens)
			{
				pug.transform.rotation = Quaternion.Euler(0,0,vitesse_rotation + pug.transform.rotation.eulerAngles.z);
			}
			else
			{
				pug.transform.rotation = Quaternion.Euler(0,0,pug.transform.rotation.eulerAngles.z-vitesse_rotation);
			}
			
		}

		// Exact Vector3 equality is reached because MoveTowards returns the target itself once it
		// is within one step.
		if(pug.transform.position.Equals(position_arrivee))
		{
			flotte = false;		
		}
	}

	public void attribution_parcours(){

		// The integer Random.Range excludes its max, so the index is 0 to 8, and liste_points
		// needs at least ten entries. With ten points, Count/2-1 is 4: indices 0 to 4 pair with
		// the point five later, and 5 to 8 pair with the point five earlier.
		int position_parcours = Random.Range(0,9);

		position_depart = liste_points[position_parcours].transform.position;
		
		if(position_parcours <= liste_points.Count/2-1)
		{
			position_arrivee = liste_points[position_parcours+5].transform.position;
		}else{
			position_arrivee = liste_points[position_parcours-5].transform.position;
		}

		pug.transform.position = position_depart;
		
		pug.transform.rotation = Quaternion.Euler(0,0,0);

		if (Random.Range (0, 10) >= 5) {
			
			sens = false;
		}else{
			sens = true;
		}
		flotte = true;
	}	
}
