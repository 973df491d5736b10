/*
 * Each physics step, sets a 2D rigidbody's velocity from the horizontal and vertical input axes
 * times speed, then clamps its position into the boundary rectangle.
 */
using UnityEngine;

	public class PlayerMovenment : MonoBehaviour {
 
   		public float speed;
 
   		public Boundary boundary;          
 
   		void FixedUpdate (){
	      		float moveHorizontal = Input.GetAxis ("Horizontal");
	      		float moveVertical = Input.GetAxis ("Vertical");
	      		Vector2 movement = new Vector2 (moveHorizontal, moveVertical);
	      		// Both axes at full tilt give a vector of length about 1.41, so diagonal speed is
	      		// about 1.41 times speed.
	      		GetComponent<Rigidbody2D>().velocity = movement * speed;
	      		GetComponent<Rigidbody2D>().position = new Vector2 (
	         	Mathf.Clamp (GetComponent<Rigidbody2D>().position.x, boundary.xMin, boundary.xMax), 
	         	Mathf.Clamp (GetComponent<Rigidbody2D>().position.y, boundary.yMin, boundary.yMax));
   		}
	}
