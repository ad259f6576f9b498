/*
 * Handles jump input. Space gives a first jump, a second press in the air gives a weaker second
 * jump, and a third gives a dash whose negative strength pushes downward. A linecast from
 * debutCast to finCast marks the pug airborne when it hits nothing. Touching an object tagged
 * ground clears the flags, which ControllerAnimation_pug reads to choose the animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class pug_jump : MonoBehaviour {

	[HideInInspector]
	public bool jump = false;

	public bool isDashing = false;

	public bool isJumping = false;

	public bool isSecondJumping =false ;

	public GameObject debutCast ;
	public GameObject finCast ;


	public float first_jump_strength = 100000, second_jump_strength = 70000, dash_strength = -700000;
	// Use this for initialization
	void Start () {
		
		jump = true;
	
	}




	// Update is called once per frame
	void Update () {

		RaycastHit2D hit = Physics2D.Linecast(debutCast.transform.position,finCast.transform.position);

		// The linecast can only set isJumping. It is cleared only by OnCollisionEnter2D with a
		// ground object.
		if (hit.collider == null) {
			isJumping = true ;
		}


		if (jump) {
			if (Input.GetKeyDown (KeyCode.Space))
			{

				
				if(!isJumping){

					isJumping = true ;

					rigidbody2D.AddForce (Vector2.up * first_jump_strength);

				}else{

					if(!isSecondJumping)
					{
						// Velocity is zeroed before the second jump and before the dash, so the
						// impulse is not added to the current rise or fall.
						rigidbody2D.velocity = Vector2.zero;
						isSecondJumping = true ;
						rigidbody2D.AddForce (Vector2.up * second_jump_strength);

					}else{

						if(!isDashing && isSecondJumping)
						{	
							rigidbody2D.velocity = Vector2.zero;
							rigidbody2D.AddForce (Vector2.up * dash_strength);
							isDashing = true ;
						}
					}
				}
			}
		}
	}





	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "ground"){
			isJumping = false ;
			isSecondJumping = false ;
			isDashing = false ;
		}
	}

	void OnCollisionExit2D(Collision2D col)
	{
		if(col.gameObject.tag == "ground")
		{
			isSecondJumping = false;
			isDashing = false ;
		}
	}
   



	
}
