/*
 * When a Player-tagged collider enters this trigger, spawns the hundred-points object 0.25 units
 * left of and above this object, under the same parent.
 */
using UnityEngine;

public class addscore : MonoBehaviour {

	public GameObject hundredPointsUI;
	
	void OnTriggerEnter2D (Collider2D col){
		if (col.gameObject.tag == "Player"){
			
			Vector3 d = transform.position;
			d.x= d.x-0.25f;
			d.y= d.y+0.25f;
			
		    GameObject clone;
		    clone = Instantiate(hundredPointsUI,d, Quaternion.identity) as GameObject;
			clone.transform.parent=transform.parent;
				
		}
	}
}
