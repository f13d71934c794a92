/*
 * Stores in a public static string the name of the last "blocks"-tagged trigger this piece
 * entered; Start sets it to "none" until the first contact.
 */
using UnityEngine;

public class RedPlayerIII_Script : MonoBehaviour
{
    public static string redPlayerIII_ColName;

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "blocks")
        {
            redPlayerIII_ColName = col.gameObject.name;
            if (col.gameObject.name.Contains("House"))
            {

            }
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        redPlayerIII_ColName = "none";
    }
}
