using UnityEngine;

public class Probascroll : MonoBehaviour {
	
	public static bool canMove=true;
	public float velocity = 0.9f;
	// Use this for initialization
	void Start () {
	
	}


	// Update is called once per frame
	void Update () {
		// canMove is static, so clearing it stops every Probascroll at once; vertical velocity is
		// kept while moving.
		if(canMove){		
			rigidbody2D.velocity = new Vector2(velocity,
                                   rigidbody2D.velocity.y);
		}else{
			rigidbody2D.velocity = Vector2.zero;
		}
	}
}
