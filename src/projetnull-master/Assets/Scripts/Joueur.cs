/*
 * Player state that survives scene loads: lives, level number and a scene counter. A static
 * reference keeps only the first instance alive. The wait_ methods are meant to be polled every
 * frame and act on Space.
 */
using UnityEngine;

public class Joueur : MonoBehaviour {
	
	public static Joueur joueur;

	public int scene_en_cours ;
	public int niveau_cours ;
	public int vie = 3;
	
	public void Awake(){
		
		if (!joueur) {
			
			joueur = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else{
			DestroyObject(this.gameObject);
		}

		Debug.Log("Awake " + vie);


	
	}
	
	

	public void mort(){

		vie = vie - 1;

	}


	public void finNiveau()
	{
		scene_en_cours++;
		niveau_cours++;
		Debug.Log (niveau_cours);
	}

   
    public void wait_recommencerNiveau()
	{
		if (Input.GetKeyDown (KeyCode.Space))
		{
            // With vie starting at 3, deaths leaving 2, 1 and 0 allow a restart; the fourth death
            // leaves -1 and ends the game.
            if (vie >= 0)
            { //on recommence le niveau
                Jeu.setSceneActuel();
            }
            else
            {// on revient au menu principal
                Jeu.gameOver();
            }
		}
		
	}

	public void wait_niveauTransition()
	{
		if (Input.GetKeyDown (KeyCode.Space))
		{
			Jeu.setTransition();
		}
	}

	public void wait_debutNiveau()
	{
		if (Input.GetKeyDown (KeyCode.Space))
		{
			finTransition();
		}
	}

	

	public void finTransition(){
		scene_en_cours ++;
		Jeu.setNiveau (niveau_cours);
	}


	public void gameOver(){
		Jeu.gameOver ();
	}
	
}
