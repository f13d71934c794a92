/*
 * Stores in a public static string the name of the last "blocks"-tagged trigger this piece entered
 * and prints it; Start sets it to "none" until the first contact.
 */
using UnityEngine;

public class GreenPlayerI_Script : MonoBehaviour
{

    public static string greenPlayerI_ColName;

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "blocks")
        {
            greenPlayerI_ColName = col.gameObject.name;
            print(greenPlayerI_ColName);
            if (col.gameObject.name.Contains("House"))
            {

            }
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        greenPlayerI_ColName = "none";
    }
}
