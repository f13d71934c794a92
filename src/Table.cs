/*
 * Fills the table scene from the static choices left in GameSetup. For Friends games it hides the
 * info panel and shows a share panel with a random code. Otherwise it shows the mode, bet, win
 * amount, player count and all four stored names. Leave returns to IndexScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = System.Random;

public class Table : MonoBehaviour
{
    public GameObject TableInfo;
    public GameObject ShareCode;

    public Text GameModeText;
    public Text PriceBetWinText;
    public Text NoOfPlayersText;
    public Text PlayerBetText;
    public Text TableCodeText;

    public Text Player1Name;
    public Text Player2Name;
    public Text Player3Name;
    public Text Player4Name;

    // Start is called before the first frame update
    void Start()
    {
        if (GameSetup.GameType != "Friends")
        {
            TableInfo.SetActive(true);
            TableInfoElements();
        }
        else
        {
            ShareCode.SetActive(true);
            TableInfo.SetActive(false);
            TableCode();
        }

    }

    void TableInfoElements()
    {
        Debug.Log("GameMode: " + GameSetup.GameMode);
        Debug.Log("PlayerColor: " + GameSetup.PlayerColor);
        Debug.Log("NoOfPlayers: " + GameSetup.NoOfPlayers);
        Debug.Log("PlayerBet: " + GameSetup.PlayerBet);
        Player1Name.text = GameSetup.Player1Name;
        Player2Name.text = GameSetup.Player2Name;
        Player3Name.text = GameSetup.Player3Name;
        // All four names are copied whatever the player count, so unused slots show names left
        // from setup, or empty strings.
        Player4Name.text = GameSetup.Player4Name;
        Debug.Log("Player1Name: " + Player1Name.text);
        Debug.Log("Player2Name: " + Player2Name.text);
        Debug.Log("Player3Name: " + Player3Name.text);
        Debug.Log("Player4Name: " + Player4Name.text);

        GameModeText.text = GameSetup.GameMode;
        PriceBetWinText.text = GameSetup.PlayerWinAmount;
        // For example, a count of 3 shows "3 Players".
        NoOfPlayersText.text = GameSetup.NoOfPlayers + " Players";
        PlayerBetText.text = GameSetup.PlayerBet;
    }

    void TableCode()
    {
        var random = new Random();
        // System.Random.Next excludes its upper bound, so codes run from 1000 to 9998.
        var TableCode_String = random.Next(1000, 9999).ToString();
        TableCodeText.text = TableCode_String;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Leave()
    {
        SceneManager.LoadScene("IndexScene");
    }
}
