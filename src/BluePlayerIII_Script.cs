/*
 * Stores in a shared static string the name of the last "blocks"-tagged trigger this object
 * entered.
 */
using UnityEngine;

public class BluePlayerIII_Script : MonoBehaviour {

	public static string bluePlayerIII_ColName;

	void OnTriggerEnter2D(Collider2D col){

		if(col.gameObject.tag == "blocks") {
			bluePlayerIII_ColName = col.gameObject.name ;

			print(bluePlayerIII_ColName);
		}
	}

	void Start () {
		bluePlayerIII_ColName="none";
	}
}
