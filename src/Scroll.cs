/*
 * Scrolls the material's texture sideways by elapsed time times speed while the shared static
 * canMove flag is true.
 */
using UnityEngine;

public class Scroll : MonoBehaviour {
	
	public static bool canMove=true;
	public float speed = 0.5f;
	// Use this for initialization
	
	void Start () {
	
	}


	void Update () {
		if(canMove){		
	    	Vector2 offset = new Vector2(Time.time*speed, 0);
	       	renderer.material.mainTextureOffset = offset;
		}
	}
}
