/*
 * Makes sure a persistent object named Joueur exists, creating it from the prefab when none is
 * found. It then shows that object's remaining lives as "x N" in a child Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDController : MonoBehaviour 
{

	private GUITexture UIImage;
	private Joueur joueur;
	
	public GameObject prefabsJoueur;

	
	void Start()
	{
		
		GameObject joueurObj = GameObject.Find ("Joueur");
		
		if(joueurObj == null)
		{
			joueurObj = (GameObject) Instantiate(prefabsJoueur);
			joueurObj.name  = "Joueur";
			DontDestroyOnLoad(joueurObj);
		}
		

		joueur = joueurObj.GetComponent<Joueur> ();  
		int vie = joueur.vie;

		GetComponentInChildren<UnityEngine.UI.Text> ().text = "x " + vie;
	}
		
}
