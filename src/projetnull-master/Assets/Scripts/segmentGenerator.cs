/*
 * Builds a level from blocks that scroll left. Awake draws a random sequence of levelLength
 * indices into usableBlocs, and Start fills the screen with basicBloc copies. Each Update destroys
 * blocks that have passed the left edge. When the last block nears the right edge, it appends the
 * next random block and a basicBloc, raising scroll and parallax speed each time. After the
 * sequence runs out, plain blocks follow, and a one-time end run places endObject_. Reset destroys
 * everything and reruns Start, and segmentControler reads scrolling and scrollingSpeed from here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class segmentGenerator : MonoBehaviour {

	public GameObject basicBloc;
	
	public float basicBlocWidth ;
	
	public GameObject endObject_ ;
	public List<GameObject> usableBlocs;
	
	
	private GameObject parallax ;
	
	private bool finish ;
	private bool done ; // pour savoir si segment de fin généré ou pas
	private bool transition ;
	
	[HideInInspector]
	public bool scrolling;
	
	[HideInInspector]
	public float scrollingSpeed;


	private System.Random randomGenerator;
	private int[] indexSequence ;
	private int positionInSequence;
	
	private List<GameObject> activeBlocs;
	
	public GameObject camera;
	
	private Vector3 leftTopBorder;
	private Vector3 rightBottomBorder;
	
	public float initialScrollingSpeed = 5f;
	public float finalScrollingSpeed = 5f; // vitesse de scroll croissante (à définir)
	public float parallaxMultiplicatorIncrement = 0.05f;
	public float segmentWidth = 1024.5f;
	public float segmentHeight = 384f ;
	public int levelLength = 1;
	// Use this for initialization
	
	void Awake () {
		
		parallax = GameObject.Find ("parallaxGenerator");
		randomGenerator = new System.Random();
		// The sequence is drawn only here, once per object, so Reset, which reruns only Start,
		// replays the same block order.
		indexSequence = new int[levelLength];
		
		for (int i = 0; i < levelLength; i++) {
			
			indexSequence [i] = randomGenerator.Next (usableBlocs.Count);
			
		}
		
	}
	
	void Start()
	{
		scrolling = true;
		transition = true;
		finish = false ;
		done = false ;
		
		scrollingSpeed = initialScrollingSpeed;
		
		activeBlocs = new List<GameObject>();
		
		leftTopBorder = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1));
		rightBottomBorder = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0));
		
		positionInSequence = 0;
		
		
		float screenWidth = rightBottomBorder.x - leftTopBorder.x;
		
		
		
		// Start blocks are placed 2 * basicBlocWidth apart, with the first centre one width inside
		// the left edge. For example, a screen width of 20 and a block width of 4 give 6 blocks at
		// left+4, +12, +20, +28, +36 and +44.
		int numberOfInstances = (int)(screenWidth/basicBlocWidth) + 1;
		
		parallax.GetComponent<parallaxGenerator>().speedMultiplicator = 1f;
		
		for (int i = 0; i < numberOfInstances; i++) 
		{
			
			
			GameObject blocInstance = (GameObject)Instantiate (basicBloc);
			
			float xPos = leftTopBorder.x + basicBlocWidth + 2 * i * basicBlocWidth;
			float yPos = rightBottomBorder.y + segmentHeight;
			
			blocInstance.transform.position = new Vector3 (xPos, yPos, blocInstance.transform.position.z);
			activeBlocs.Add (blocInstance);
			
		}
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		
		// finish is set below once the sequence is used up, and done makes this end run happen
		// only once. Its blocks start beyond the right edge.
		if (finish && !done) 
		{
			
			
			done = true;
			
			float screenWidth = rightBottomBorder.x - leftTopBorder.x;
			
			// With the default segmentWidth of 1024.5, any narrower screen gives a single
			// instance, and that instance also carries the end object.
			int numberOfInstances = (int)(screenWidth/segmentWidth) + 1;
			
			parallax.GetComponent<parallaxGenerator>().speedMultiplicator = 1f;
			
			for (int i = 0; i < numberOfInstances; i++) 
			{
				
				
				GameObject blocInstance = (GameObject)Instantiate (basicBloc);
				
				float xPos = rightBottomBorder.x + basicBlocWidth + 2 * i * basicBlocWidth;
				float yPos = rightBottomBorder.y + segmentHeight;
				
				blocInstance.transform.position = new Vector3 (xPos, yPos, blocInstance.transform.position.z);
				activeBlocs.Add (blocInstance);
				
				
				if (i == numberOfInstances - 1) {
					
					GameObject endObjectInstance = (GameObject)Instantiate (endObject_);
					
					yPos = rightBottomBorder.y + segmentHeight;
					
					endObjectInstance.transform.position = new Vector3 (blocInstance.transform.position.x, yPos, endObjectInstance.transform.position.z);
					endObjectInstance.transform.parent = blocInstance.transform;
					
				}
			}
		}
		
		// Iterating backwards keeps the remaining indices valid while RemoveAt shifts later
		// entries.
		for (int i = activeBlocs.Count - 1; i >= 0; i--) 
		{
			
			
			
			GameObject blocInstance = activeBlocs [i];
			
			
			if (blocInstance.transform.position.x + segmentWidth < leftTopBorder.x)
			{
				
				activeBlocs.RemoveAt (i);
				Destroy (blocInstance);
				
			}
			
			
		}
		
		
		// Blocks are always appended to the right of the previous last block, so the last entry is
		// the rightmost one.
		GameObject lastBlocInstance = activeBlocs [activeBlocs.Count - 1];
		
		
		
		if (lastBlocInstance) 
		{
			
			
			
			
			// New blocks are added when the last block's x plus segmentWidth falls below the right
			// edge plus basicBlocWidth.
			if (lastBlocInstance.transform.position.x + segmentWidth < rightBottomBorder.x +  basicBlocWidth) 
			{
				
				if (positionInSequence >= levelLength) 
				{
					
					
					// Past the sequence, only one plain block is added per spawn.
					// positionInSequence keeps counting beyond levelLength, and getProgression
					// caps it at 1.
					finish = true;
					
					GameObject bloc = (GameObject)Instantiate (basicBloc);
					
					positionInSequence ++ ;
					
					activeBlocs.Add (bloc);
					
					float xPos = lastBlocInstance.transform.position.x + (segmentWidth + basicBlocWidth);

					float yPos = rightBottomBorder.y + segmentHeight;
					
					bloc.transform.position = new Vector3 (xPos, yPos, bloc.transform.position.z);
				}
				else
				{
					
					// Each sequence step adds an equal share of the speed gap. For example,
					// initial 5, final 10 and levelLength 5 add 1 per step, so the speed reaches
					// 10 after the last random block. With both defaults at 5, the speed stays
					// constant.
					scrollingSpeed += ((finalScrollingSpeed - initialScrollingSpeed)/levelLength);
					parallax.GetComponent<parallaxGenerator>().speedMultiplicator += parallaxMultiplicatorIncrement;
					
					GameObject randomBlocInstance = (GameObject)Instantiate (usableBlocs[indexSequence[positionInSequence]]);
					
					positionInSequence++;
					
					activeBlocs.Add (randomBlocInstance);
					
					float randomBloc_xPos = lastBlocInstance.transform.position.x + (segmentWidth + basicBlocWidth);

					float randomBloc_yPos = rightBottomBorder.y + segmentHeight;
					
					randomBlocInstance.transform.position = new Vector3 (randomBloc_xPos, randomBloc_yPos, randomBlocInstance.transform.position.z);
					
					// lastBlocInstance now refers to the random block just added, so the following
					// basicBloc is placed 2 * segmentWidth after it.
					lastBlocInstance = activeBlocs[activeBlocs.Count - 1];
					
					//classic_bloc
					GameObject classicBlocInstance = (GameObject)Instantiate (basicBloc);
					activeBlocs.Add (classicBlocInstance);
					
					randomBloc_xPos = lastBlocInstance.transform.position.x + (segmentWidth *2);

					randomBloc_yPos = rightBottomBorder.y + segmentHeight;
					
					classicBlocInstance.transform.position = new Vector3 (randomBloc_xPos, randomBloc_yPos, classicBlocInstance.transform.position.z);
					
				}
			}
		}
		
		
	}
	
	public void Reset()
	{
		// Removing from the front until the list is empty destroys every tracked block. Start then
		// rebuilds them and resets speed, flags and the sequence position.
		while(activeBlocs.Count > 0)
		{
		
			GameObject blocInstance = activeBlocs[0];
			activeBlocs.RemoveAt(0);
			
			Destroy(blocInstance);
		
		
		}
	
		Start();
		
	}
	

	/// <summary>
	/// Gives the fraction of the random sequence already spawned, capped at 1. For example, 3 of a
	/// levelLength of 4 gives 0.75.
	/// </summary>
	public float getProgression(){
		return Mathf.Min (1f, (float)positionInSequence/levelLength);
	}
}
