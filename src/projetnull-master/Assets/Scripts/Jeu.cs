/*
 * Static helpers for scene flow: they load the menu, cinematic, transition and level scenes by
 * name, restart the current level in place without reloading, and end the game.
 */
using UnityEngine;

public class Jeu : MonoBehaviour {


	public static void setCinematique()
	{
		Application.LoadLevel ("Cinematique");
	}
	
	public static void setTransition()
	{
		Application.LoadLevel ("Transition");
	}

	public static void setMenuPrincipal()
	{
		Application.LoadLevel("MenuPrincipal");
	}

	/// <summary>
	/// Values 1 to 4 each load one scene (desert, glace, montagne, jungle); any other value only
	/// logs and loads nothing.
	/// </summary>
	public static void setNiveau(int num_niveau)
	{
		Debug.Log ("Chargement Niveau : " + num_niveau);
		
		switch (num_niveau) {
		
		case 1:
			Debug.Log ("Niveau 1");
			
			Application.LoadLevel ("desert");
			
			break;
			
		case 2:
			Debug.Log ("Niveau 2");
			
			Application.LoadLevel ("glace");
			
			break;
			
		case 3:
			Debug.Log ("Niveau 3");
			
			Application.LoadLevel ("montagne");
			
			break;
			
		case 4:
			Debug.Log ("Niveau 4");
			
			Application.LoadLevel ("jungle");
			
			break;
			
			
		case 5:
			Debug.Log ("Niveau 5");
			
			break;
			
		default:
			Debug.Log ("Niveau inconnue");
			
			break;
		}

	}




	public static void setSceneActuel()
	{
		Debug.Log ("Reset scene");
		
		GameObject pug = GameObject.Find ("pug");
		GameObject segment = GameObject.Find ("segmentGenerator");
		GameObject parallax = GameObject.Find ("parallaxGenerator");
		
		// A restart needs all three objects; if any one is missing, nothing is reset and the dead
		// or finished flags stay set.
		if (
			pug && segment && parallax
			) 
		{
			pug.transform.position = new Vector3 (-512, 0, -5);
			segment.GetComponent<segmentGenerator> ().Reset ();
			parallax.GetComponent<parallaxGenerator> ().scrolling = true;
			parallax.GetComponent<parallaxGenerator> ().scrolling = true;
            // Clearing the flags stops Controller_pug.Update from polling Joueur for Space again.
            pug.GetComponent<Controller_pug>().estMort = false;
            pug.GetComponent<Controller_pug>().aFini = false;
			pug.GetComponent<pug_jump> ().jump = true;
		}
	}

	public static void gameOver(){
		Debug.Log ("Game Over Chargement Menu");
		// Destroying the persistent Joueur means the next HUDController.Start recreates it from
		// its prefab, with the prefab's life count.
		Destroy (GameObject.Find ("Joueur"));
		setMenuPrincipal ();
	}
}
