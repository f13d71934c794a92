/*
 * Stores in a public static string the name of the last "blocks"-tagged trigger this piece
 * entered; Start sets it to "none" until first contact.
 */
using UnityEngine;

public class RedPlayerIV_Script : MonoBehaviour
{
    public static string redPlayerIV_ColName;

    void OnTriggerEnter2D(Collider2D col)
    {

        if(col.gameObject.tag == "blocks")
        {
            redPlayerIV_ColName = col.gameObject.name;
            if(col.gameObject.name.Contains("House"))
            {

            }

        }

    }

    // Start is called before the first frame update
    void Start()
    {
        redPlayerIV_ColName = "none";
    }
}
