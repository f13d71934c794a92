/*
 * Publishes the name of the latest "blocks"-tagged collider entered; Start resets the static field
 * to "none".
 */
using UnityEngine;

public class BluePlayerII_Script : MonoBehaviour {
	
	public static string bluePlayerII_ColName;

	void OnTriggerEnter2D(Collider2D col){

		if(col.gameObject.tag == "blocks") {
			bluePlayerII_ColName = col.gameObject.name ;

			print(bluePlayerII_ColName);
		}
	}

	void Start () {
		bluePlayerII_ColName="none";
	}
}
