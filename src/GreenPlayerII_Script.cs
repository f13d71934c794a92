/*
 * Stores in a public static string the name of the last "blocks"-tagged trigger this piece entered
 * and prints it; Start sets it to "none" until the first contact.
 */
using UnityEngine;

public class GreenPlayerII_Script : MonoBehaviour
{
    public static string greenPlayerII_ColName;


    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "blocks")
        {
            greenPlayerII_ColName = col.gameObject.name;
            print(greenPlayerII_ColName);
            if (col.gameObject.name.Contains("House"))
            {

            }
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        greenPlayerII_ColName = "none";
    }
}
