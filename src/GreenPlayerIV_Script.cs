/*
 * Stores in a public static string the name of the last "blocks"-tagged trigger this piece entered
 * and prints it; Start sets it to "none" until the first contact.
 */
using UnityEngine;

public class GreenPlayerIV_Script : MonoBehaviour
{
    public static string greenPlayerIV_ColName;

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "blocks")
        {
            greenPlayerIV_ColName = col.gameObject.name;
            print(greenPlayerIV_ColName);
            if (col.gameObject.name.Contains("House"))
            {

            }
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        greenPlayerIV_ColName = "none";
    }
}
