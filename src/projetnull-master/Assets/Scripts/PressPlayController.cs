/*
 * Pulses the object's size, growing x and y by vitesse each frame until x reaches maxScale, then
 * shrinking until x reaches minScale. The rate is per frame, not per second.
 */
using UnityEngine;

public class PressPlayController : MonoBehaviour 
{
	private Vector3 scale;
	private bool augmente;

	public int maxScale = 5;
	public int minScale = 2;
	public float vitesse = 0.1f;
	// Use this for initialization
	void Start () 
	{
		scale = this.gameObject.transform.localScale;
		augmente = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(scale.x >= maxScale)
		{
			augmente = false;
		}

		if(scale.x <= minScale)
		{
			augmente = true;
		}


		if(augmente)
		{
			scale = new Vector3(scale.x + vitesse,scale.y+ vitesse,scale.z);
		}else{
			scale = new Vector3(scale.x - vitesse,scale.y - vitesse,scale.z);
		}

		this.gameObject.transform.localScale = scale;
	}
}
