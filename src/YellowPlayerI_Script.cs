/*
 * Stores in a public static string the name of the last "blocks"-tagged trigger this piece
 * entered; Start sets it to "none" until the first contact.
 */
using UnityEngine;

public class YellowPlayerI_Script : MonoBehaviour
{

    public static string yellowPlayerI_ColName;

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "blocks")
        {
            yellowPlayerI_ColName = col.gameObject.name;
            if (col.gameObject.name.Contains("House"))
            {

            }
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        yellowPlayerI_ColName = "none";
    }
}
