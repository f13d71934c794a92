/*
 * The static field holds "none" from Start until a "blocks"-tagged trigger is entered, then that
 * object's name.
 */
using UnityEngine;

public class BluePlayerI_Script : MonoBehaviour {
	
	public static string bluePlayerI_ColName;

	void OnTriggerEnter2D(Collider2D col){

		if(col.gameObject.tag == "blocks") {
			bluePlayerI_ColName = col.gameObject.name ;

			print(bluePlayerI_ColName);
		}
	}

	void Start () {
		bluePlayerI_ColName="none";
	}
}
