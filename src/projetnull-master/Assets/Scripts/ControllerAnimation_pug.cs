/*
 * Drives the pug's Animator each frame from the movement flags of pug_jump and the estMort flag of
 * Controller_pug, both found on the same GameObject. While alive, exactly one of Dash, DoubleJump,
 * Jump or Course is set true, chosen by priority. When dead, Mort is set and all movement states
 * are cleared. reset() switches the Animator back to running. Both sibling components are fetched
 * in Start, so they must be present before the first Update runs.
 */
using UnityEngine;

public class ControllerAnimation_pug : MonoBehaviour 
{

    private Controller_pug scriptGestionPug;
    private pug_jump scriptPugJump;

	// Use this for initialization
	void Start () 
    {
        scriptPugJump = gameObject.GetComponent<pug_jump>();
        scriptGestionPug = gameObject.GetComponent<Controller_pug>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!scriptGestionPug.estMort)
        {
            // Reset is cleared on every frame, here and in the death branch, so a true value set
            // by reset() lasts only until the next Update.
            gameObject.GetComponent<Animator>().SetBool("Reset", false);
            gameObject.GetComponent<Animator>().SetBool("Mort", false);
            // Order matters because pug_jump only allows a dash after a second jump, and a second
            // jump only after a first. During a dash all three flags are true, and this chain sets
            // only Dash.
            if (scriptPugJump.isDashing)
            {
                gameObject.GetComponent<Animator>().SetBool("Course", false);
                gameObject.GetComponent<Animator>().SetBool("Jump", false);
                gameObject.GetComponent<Animator>().SetBool("DoubleJump", false);
                gameObject.GetComponent<Animator>().SetBool("Dash", true);
            }
            else if (scriptPugJump.isSecondJumping)
            {
                gameObject.GetComponent<Animator>().SetBool("Course", false);
                gameObject.GetComponent<Animator>().SetBool("Jump", false);
                gameObject.GetComponent<Animator>().SetBool("DoubleJump", true);
                gameObject.GetComponent<Animator>().SetBool("Dash", false);
            }
            else if (scriptPugJump.isJumping)
            {
                gameObject.GetComponent<Animator>().SetBool("Course", false);
                gameObject.GetComponent<Animator>().SetBool("Jump", true);
                gameObject.GetComponent<Animator>().SetBool("DoubleJump", false);
                gameObject.GetComponent<Animator>().SetBool("Dash", false);
            }
            else
            {
                gameObject.GetComponent<Animator>().SetBool("Course", true);
                gameObject.GetComponent<Animator>().SetBool("Jump", false);
                gameObject.GetComponent<Animator>().SetBool("DoubleJump", false);
                gameObject.GetComponent<Animator>().SetBool("Dash", false);
            }
        }
        else
        {
            gameObject.GetComponent<Animator>().SetBool("Reset", false);
            gameObject.GetComponent<Animator>().SetBool("Mort", true);
            gameObject.GetComponent<Animator>().SetBool("Course", false);
            gameObject.GetComponent<Animator>().SetBool("Jump", false);
            gameObject.GetComponent<Animator>().SetBool("DoubleJump", false);
            gameObject.GetComponent<Animator>().SetBool("Dash", false);
        }
	}

    /// <summary>
    /// Logs the current Reset value, then clears Mort and sets Reset and Course. If estMort is
    /// still true at the next Update, the death branch sets Mort again and clears the others.
    /// </summary>
    public void reset()
    {
        Debug.Log(gameObject.GetComponent<Animator>().GetBool("Reset"));
        gameObject.GetComponent<Animator>().SetBool("Mort", false);
        gameObject.GetComponent<Animator>().SetBool("Reset", true);
        gameObject.GetComponent<Animator>().SetBool("Course", true);
    }

    
}
