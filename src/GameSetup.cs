/*
 * Holds the choices made on the setup menu in static fields, so they survive the scene change and
 * Table can read them. Buttons call the public methods: first a game type, then a mode, a player
 * count and a colour. The bet arrows step through two parallel price lists. For the Computer type,
 * picking a colour ends the flow by logging the choices and loading LudoTableScene. For Friends,
 * picking a mode swaps the mode panel for the player panel, and Update keeps the static names in
 * step with the text fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameSetup : MonoBehaviour
{
    public static string GameMode;
    public static string GameType;
    public static string PlayerColor;
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start sets it back to 2 each time this
    /// scene starts.
    /// </summary>
    public static int NoOfPlayers=2;
    /// <summary>
    /// Holds the text of the chosen Price entry, not a number, and stays "0" until an arrow button
    /// is pressed.
    /// </summary>
    public static string PlayerBet = "0";
    public static string PlayerWinAmount = "0";
    public static string Player1Name = "";
    public static string Player2Name = "";
    public static string Player3Name = "";
    public static string Player4Name = "";
    public Text PriceBetText;
    public Text PriceBetWinText; 

    public GameObject PlayerUI;
    public GameObject Mode;
    public GameObject LoginBonus;
    public GameObject AudioCross;
    public GameObject MusicCross;
    public GameObject CodeBar;

    public Text player2p1;
    public Text player2p2;

    public Text player3p1;
    public Text player3p2;
    public Text player3p3;

    public Text player4p1;
    public Text player4p2;
    public Text player4p3;
    public Text player4p4;

    public bool music;
    public bool audioTrue;

    /// <summary>
    /// Price and PriceWin are read with the same index, so they must keep the same length; in these
    /// defaults each win entry is twice its bet entry.
    /// </summary>
    public string[] Price = { "100 ₹", "1,000 ₹", "5,000 ₹", "10,000 ₹", "50,000 ₹", "1,00,000 ₹" };
    public string[] PriceWin = { "200 ₹", "2,000 ₹", "10,000 ₹", "20,000 ₹", "100,000 ₹", "2,00,000 ₹" };

    /// <summary>
    /// Index into Price and PriceWin that starts at 0; the arrow methods keep it between 0 and
    /// Price.Length - 1.
    /// </summary>
    private int pricelevel;

    void Start()
    {
        // Login sets this flag after a successful OTP check, and clearing it here shows the bonus
        // only once per login.
        if(Login.loginTrue == true)
        {
            LoginBonus.SetActive(true);
            Login.loginTrue = false;
        }
      
        music = true;
        audioTrue = true;
        NoOfPlayers = 2;
    }

    private void Update()
    {
        // Copies the names every frame from the panel for the current count. Slots above that
        // count keep what was copied last: going from 4 players to 2 leaves Player3Name and
        // Player4Name unchanged.
        if (NoOfPlayers == 2)
        {
            Player1Name = player2p1.text;
            Player2Name = player2p2.text;
        }




        if (NoOfPlayers == 3)
        {
            Player1Name = player3p1.text;
            Player2Name = player3p2.text;
            Player3Name = player3p3.text;
        }

        if (NoOfPlayers == 4)
        {
            Player1Name = player4p1.text;
            Player2Name = player4p2.text;
            Player3Name = player4p3.text;
            Player4Name = player4p4.text;
        }
    }

    /// <summary>
    /// Steps one level up and shows the new bet and win texts. At the top level, 5, the else branch
    /// re-applies the same values, so pressing again changes nothing.
    /// </summary>
    public void increaseAmount()
    {
        if (pricelevel != Price.Length - 1)
        {
            pricelevel++;
            PlayerBet = Price[pricelevel];
            PriceBetText.text = Price[pricelevel];
            PriceBetWinText.text = PriceWin[pricelevel];
            PlayerWinAmount = PriceWin[pricelevel];
            Debug.Log("Increased to" + pricelevel);
        }
        else
        {
            PlayerBet = Price[pricelevel];
            PriceBetText.text = Price[pricelevel];
            PriceBetWinText.text = PriceWin[pricelevel];
            PlayerWinAmount = PriceWin[pricelevel];
            Debug.Log("Increased to" + pricelevel);
        }
    }
    /// <summary>
    /// Mirror of increaseAmount: at level 0 the else branch re-applies the 100 entry, which lets
    /// PlayerBet leave its starting "0" without moving up.
    /// </summary>
    public void decreaseAmount()
    {
        if (pricelevel != 0)
        {
            pricelevel--;
            PlayerBet = Price[pricelevel];
            PriceBetText.text = Price[pricelevel];
            PriceBetWinText.text = PriceWin[pricelevel];
            PlayerWinAmount = PriceWin[pricelevel];
            Debug.Log("Decreased to" + pricelevel);
        }
        else
        {
            PlayerBet = Price[pricelevel];
            PriceBetText.text = Price[pricelevel];
            PriceBetWinText.text = PriceWin[pricelevel];
            PlayerWinAmount = PriceWin[pricelevel];
            Debug.Log("Decreased to" + pricelevel);
        }
    }
    public void Online()
    {
        GameType = "Online";
    }
    public void Local()
    {
        GameType = "Local";
    }
    public void Computer()
    {
        GameType = "Computer";
    }
    public void Friends()
    {
        GameType = "Friends";
        // GameType must already be Friends when Classic or Rush is pressed, or those methods leave
        // the mode panel open.
        CodeBar.SetActive(true);

    }
    
    public void Classic()
    {
        GameMode = "Classic";
        if(GameType == "Friends")
        {
            PlayerUI.SetActive(true);
            Mode.SetActive(false);
        }
    }
    public void Rush()
    {
        GameMode = "Rush";
        if (GameType == "Friends")
        {
            PlayerUI.SetActive(true);
            Mode.SetActive(false);
        }
    }
    public void Player2()
    {
        NoOfPlayers = 2;
    }
    public void Player3()
    {
        NoOfPlayers = 3;
    }
    public void Player4()
    {
        NoOfPlayers = 4;
    }
    public void RedColor()
    {
        PlayerColor = "Red";
        // Only the Computer type leaves the scene from here; for the other types the colour is
        // just stored.
        if(GameType == "Computer")
        {
            Print();
        }
    }
    public void BlueColor()
    {
        PlayerColor = "Blue";
        if (GameType == "Computer")
        {
            Print();
        }
    }
    public void GreenColor()
    {
        PlayerColor = "Green";
        if (GameType == "Computer")
        {
            Print();
        }
    }
    public void YellowColor()
    {
        PlayerColor = "Yellow";
        if (GameType == "Computer")
        {
            Print();
        }
    }
    /// <summary>
    /// Logs the stored choices, then loads the table scene, where Table reads the same static
    /// fields.
    /// </summary>
    public void Print()
    {
        Debug.Log("GameMode: "+GameMode);
        Debug.Log("PlayerColor: " + PlayerColor);
        Debug.Log("NoOfPlayers: " + NoOfPlayers);
        Debug.Log("PlayerBet: " + PlayerBet);
        SceneManager.LoadScene("LudoTableScene");
    }


    /// <summary>
    /// Flips the flag and shows the cross icon while the flag is off; Music works the same way with
    /// its own flag and icon.
    /// </summary>
    public void Audio()
    {
        if(audioTrue == true)
        {
            audioTrue = false;
            AudioCross.SetActive(true);
        }
        else
        {
            audioTrue = true;
            AudioCross.SetActive(false);
        }
    }

    public void Music()
    {
        if (music == true)
        {
            music = false;
            MusicCross.SetActive(true);
        }
        else
        {
            music = true;
            MusicCross.SetActive(false);
        }
    }

}
