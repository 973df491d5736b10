/*
 * On any trigger entry, with no tag check, spawns the five-hundred-points object 1.5 units right
 * of the entering object.
 */
using UnityEngine;

public class addscore1 : MonoBehaviour {

	public GameObject FiveHundredPointsUI;

	
	void OnTriggerEnter2D (Collider2D col){
		Vector3 d = col.gameObject.transform.position;
		d.x= d.x+1.5f;
			
		Instantiate(FiveHundredPointsUI,d, Quaternion.identity);	
	}
}
