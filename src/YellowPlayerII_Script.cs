/*
 * Stores in a public static string the name of the last "blocks"-tagged trigger this piece
 * entered; Start sets it to "none" until the first contact.
 */
using UnityEngine;

public class YellowPlayerII_Script : MonoBehaviour
{

    public static string yellowPlayerII_ColName;

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "blocks")
        {
            yellowPlayerII_ColName = col.gameObject.name;
            if (col.gameObject.name.Contains("House"))
            {

            }
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        yellowPlayerII_ColName = "none";
    }
}
