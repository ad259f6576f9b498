/*
 * Tracks whether the pug has died or finished the level, and on the first such event stops
 * scrolling in both generators, halts the pug and turns off its jumping. Afterwards Update hands
 * control to Joueur each frame, which waits for Space to restart or to move on to the transition
 * scene. Jeu.setSceneActuel clears both flags to resume play.
 */
using UnityEngine;

public class Controller_pug : MonoBehaviour 
{

	[HideInInspector]
	public bool estMort ;
	[HideInInspector]
	public bool aFini ;

	// Use this for initialization
	public void Start () 
    {
		estMort = false;
		aFini = false ;
	}


    public void meurt()
    {
		// The guard means repeated trigger contacts during one death take only one life from
		// Joueur.
		if(!estMort)
		{
			estMort = true;
			
			Debug.Log ("MORT!!!");
            
            GameObject.Find("Joueur").GetComponent<Joueur>().mort();

			GameObject.Find ("segmentGenerator").GetComponent<segmentGenerator> ().scrolling = false;
			
			GameObject.Find ("parallaxGenerator").GetComponent<parallaxGenerator> ().scrolling = false;
			
			GameObject.Find("pug").rigidbody2D.velocity = new Vector2(0,0);
			
			// Refreshed after Joueur.mort, so the HUD shows the reduced count, e.g. 3 lives become
			// "x 2".
			GameObject.Find ("HUDVie").GetComponentInChildren<UnityEngine.UI.Text> ().text = "x "
                + GameObject.Find("Joueur").GetComponent<Joueur>().vie;
			
			gameObject.GetComponent<pug_jump>().jump = false;
			
		}

    }

    public void fini()
    {
        Debug.Log("FIN!!! mais deja fini");
        if (!aFini)
        {
            Debug.Log("FIN!!!");

            GameObject.Find("Joueur").GetComponent<Joueur>().finNiveau();


            GameObject.Find("segmentGenerator").GetComponent<segmentGenerator>().scrolling = false;

            GameObject.Find("parallaxGenerator").GetComponent<parallaxGenerator>().scrolling = false;

            GameObject.Find("pug").rigidbody2D.velocity = new Vector2(0, 0);

            gameObject.GetComponent<pug_jump>().jump = false;

            // Set at the end of the block so a second contact cannot call finNiveau again and
            // advance the level number twice.
            aFini = true;
        }
    }

	public bool getMort()
	{
		return estMort;
	}
    
	public bool getFini()
	{
		return aFini;
	}

	// Update is called once per frame
	void Update () 
    {
        // These polls run every frame until Jeu.setSceneActuel resets the flags or a scene loads.
        if (estMort)
        {
			GameObject.Find("Joueur").GetComponent<Joueur>().wait_recommencerNiveau();
        }

        if (aFini)
        {
			GameObject.Find("Joueur").GetComponent<Joueur>().wait_niveauTransition();
	
        }

        
	}
}
