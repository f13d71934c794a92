/*
 * Keeps the most recent "blocks" trigger name in a static field, printing it on each hit.
 */
using UnityEngine;

public class BluePlayerIV_Script : MonoBehaviour {
	
	public static string bluePlayerIV_ColName;

	void OnTriggerEnter2D(Collider2D col){

		if(col.gameObject.tag == "blocks") {
			bluePlayerIV_ColName = col.gameObject.name ;
			
			print(bluePlayerIV_ColName);
		}
	}

	void Start () {
		bluePlayerIV_ColName="none";
	}
}
