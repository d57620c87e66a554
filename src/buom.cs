/*
 * Moves the object rightward with a sine-wave bob, and puts it back at x = -500 with new random
 * speeds once it passes x = 500.
 */
using UnityEngine;

public class buom : MonoBehaviour {
	float angle;
	public float speedy, speedx;
	// Use this for initialization
	void Start () {
		 speedx=Random.Range(0.8f,2f);
		speedy=Random.Range(0.01f,0.08f);
		angle=Random.Range(0,90);
	
	}
	
	void FixedUpdate () 
	{
		angle+=speedy;
		// Each physics step moves speedx to the right and up to 5 units up or down.
		transform.localPosition=transform.localPosition+new Vector3(speedx,5*Mathf.Sin(angle),0);
		if(transform.localPosition.x>500)
		{
			transform.localPosition=new Vector3(-500,Random.Range(-200,300),0);
			speedx=Random.Range(0.8f,2f);
			speedy=Random.Range(0.01f,0.08f);
			angle=Random.Range(0,90);
		}
	
	}
}
