/*
 * Plays the login, lobby and table scenes through Host.Run commands and checks the wired objects'
 * texts and visibility, the scripts' static choices and the account files. Each test gets a fresh
 * instance whose constructor points the data folder at a new temporary directory and reloads the
 * login scene; Dispose deletes that directory. Test parallelization is switched off because Host,
 * Engine and Application keep their state in statics that every test shares.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of shared/JOBS.md, played through the example host's scenes and commands.</summary>
public class JobTests : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public JobTests()
    {
        // Set before Host.Start so that the scene loaded there already sees this test's folder.
        Application.persistentDataPath = folder;
        Host.Start();
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    static void Play(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    /// <summary>
    /// Returns the input text if the object has an InputField, otherwise its Text; an object with
    /// neither throws.
    /// </summary>
    static string Text(string field)
    {
        return Host.Objects[field].GetComponent<InputField>()?.text ?? Host.Objects[field].GetComponent<Text>().text;
    }

    static bool Shown(string field)
    {
        return Host.Objects[field].activeSelf;
    }

    /// <summary>
    /// Ends by asking for the OTP. Callers read the code from the last four characters of the error
    /// text.
    /// </summary>
    static void FillRegisterForm(string phone, string password = "secret1")
    {
        Play("type Register.firstname Asha", "type Register.lastname Rao", "pick Register.Country India",
            "type Register.phnumber " + phone, "type Register.password " + password, "click Register.sendOTP");
    }

    static void RegisterAccount(string phone)
    {
        FillRegisterForm(phone);
        // [^4..] keeps the last four characters, the digits after "Your OTP is " in the message.
        Play("type Register.OTP " + Text("Register.error")[^4..], "click Register.RegisterButton");
    }

    static void LogIn(string phone)
    {
        // Typing the code alone, with no click, is enough to log in, as the lobby test shows.
        Play("type Login.mobile " + phone, "click Login.LoginButton", "type Login.IF1 " + Text("Login.error")[^4..]);
    }

    static void Lobby()
    {
        // Loads the lobby directly, skipping login. Engine.Load builds and starts the scene
        // without running a frame.
        Engine.Load("IndexScene");
    }

    [Fact]
    public void Register_writes_the_account_and_swaps_to_the_login_panel()
    {
        FillRegisterForm("9876543210");
        Assert.Matches("^Hey 9876543210 Your OTP is [0-9]{4}$", Text("Register.error"));
        // A fifth digit follows the code, and registration is still expected to succeed.
        Play("type Register.OTP " + Text("Register.error")[^4..] + "9", "click Register.RegisterButton");

        Assert.Equal("Registration Successful", Text("Register.error"));
        // The account file is named after the phone number and sits in the data folder.
        var account = File.ReadAllLines(Path.Combine(folder, "9876543210.txt"));
        Assert.Equal(new[] { "Asha Rao", "India", "9876543210" }, account[..3]);
        Assert.StartsWith("100000:", account[3]);
        // A successful registration clears the form fields.
        Assert.Equal("", Text("Register.firstname") + Text("Register.lastname") + Text("Register.phnumber") + Text("Register.password"));
        Assert.False(Shown("Register.register"));
        Assert.True(Shown("Register.login"));
    }

    [Fact]
    public void Register_refuses_a_wrong_otp_an_empty_field_a_short_password_and_a_taken_phone()
    {
        FillRegisterForm("9876543210");
        // A wrong OTP must write no account file.
        Play("type Register.OTP 0000", "click Register.RegisterButton");
        Assert.Empty(Directory.GetFiles(folder));

        // With no argument, type clears the field.
        Play("type Register.lastname", "click Register.RegisterButton");
        Assert.Equal("Last name Field is empty", Text("Register.error"));
        // Return is expected to submit the form, giving the password message.
        Play("type Register.lastname Rao", "type Register.password five5", "key Return");
        Assert.Equal("Password Must at least be 6 characters long", Text("Register.error"));

        // The phone is registered for real here, so the refilled form hits the taken-number check.
        RegisterAccount("9876543210");
        FillRegisterForm("9876543210");
        Play("click Register.RegisterButton");
        Assert.Equal("Phone Number Already Exist", Text("Register.error"));
    }

    [Fact]
    public void Tab_moves_the_focus_one_field()
    {
        // Typing selects firstname. Each Tab then moves the focus one field on, and each move
        // takes effect at the end of its frame.
        Play("type Register.firstname Asha", "key Tab");
        Assert.True(Host.Objects["Register.lastname"].GetComponent<InputField>().isFocused);
        Play("key Tab");
        // The country is a Dropdown, not an InputField, so the focus is checked on
        // Engine.Selected.
        Assert.Same(Host.Objects["Register.Country"].GetComponent<Dropdown>(), Engine.Selected);
        Play("type Register.phnumber 9876543210", "key Tab");
        Assert.True(Host.Objects["Register.password"].GetComponent<InputField>().isFocused);
    }

    [Fact]
    public void Login_with_the_otp_loads_the_lobby_which_shows_the_bonus_once()
    {
        RegisterAccount("9876543210");
        // Return asks for the OTP as the login button does.
        Play("type Login.mobile 9876543210", "key Return");
        Assert.Matches("^Hey Asha Rao Your OTP is [0-9]{4}$", Text("Login.error"));
        Play("type Login.IF1 " + Text("Login.error")[^4..]);
        Assert.Equal("Login Success", Text("Login.error"));
        // Login success alone keeps the scene. The lobby loads only after the clock is advanced.
        Assert.Equal("LoginScene", Engine.Scene);

        // Advancing the clock three seconds is expected to bring the lobby.
        Play("wait 3");
        Assert.Equal("IndexScene", Engine.Scene);
        // LoginBonus starts hidden in Host, so showing it is the script's doing; a second lobby
        // load must leave it hidden.
        Assert.True(Shown("GameSetup.LoginBonus"));
        Lobby();
        Assert.False(Shown("GameSetup.LoginBonus"));
    }

    [Fact]
    public void Login_refuses_a_wrong_otp_an_empty_and_an_unregistered_number()
    {
        RegisterAccount("9876543210");
        Play("type Login.mobile 9876543210", "click Login.LoginButton");
        // The OTP message is kept so the test can check that the wrong-OTP warning reverts to it
        // after five seconds.
        var message = Text("Login.error");
        Play("type Login.IF1 0000");
        Assert.Equal("Please Check the OTP again", Text("Login.error"));
        Play("wait 5");
        Assert.Equal(message, Text("Login.error"));
        // Return asks again, and a second later a fresh OTP message is shown.
        Play("key Return", "wait 1");
        Assert.Matches("^Hey Asha Rao Your OTP is [0-9]{4}$", Text("Login.error"));
        Assert.Equal("LoginScene", Engine.Scene);

        // Both fields are cleared before the empty-number check.
        Play("type Login.IF1", "type Login.mobile", "click Login.LoginButton");
        Assert.Equal("Mobile Number is empty", Text("Login.error"));
        Play("type Login.mobile 9000000000", "click Login.LoginButton");
        Assert.Equal("Mobile Number is Incorrect", Text("Login.error"));
    }

    [Fact]
    public void Bet_moves_through_six_levels_and_holds_at_both_ends()
    {
        Lobby();
        // Six clicks reach the top level, and the values show that the bet holds there. The
        // amounts are written with Indian digit grouping.
        for (var i = 0; i < 6; i++) Play("click GameSetup.increaseAmount");
        Assert.Equal(("1,00,000 ₹", "2,00,000 ₹"), (Text("GameSetup.PriceBetText"), Text("GameSetup.PriceBetWinText")));
        // The same amounts are kept in static members, which outlast scene loads.
        Assert.Equal(("1,00,000 ₹", "2,00,000 ₹"), (GameSetup.PlayerBet, GameSetup.PlayerWinAmount));
        for (var i = 0; i < 6; i++) Play("click GameSetup.decreaseAmount");
        Assert.Equal(("100 ₹", "200 ₹"), (Text("GameSetup.PriceBetText"), Text("GameSetup.PriceBetWinText")));
        Assert.Equal(("100 ₹", "200 ₹"), (GameSetup.PlayerBet, GameSetup.PlayerWinAmount));
    }

    [Fact]
    public void Game_choice_friends_shows_the_code_bar_and_players_and_a_computer_colour_starts_the_game()
    {
        Lobby();
        // PlayerUI and CodeBar start hidden in Host. The game choice decides which of them, and
        // Mode, are shown.
        Play("click GameSetup.Local", "click GameSetup.Rush");
        Assert.True(Shown("GameSetup.Mode"));
        Assert.False(Shown("GameSetup.PlayerUI"));
        Play("click GameSetup.Friends", "click GameSetup.Classic");
        Assert.True(Shown("GameSetup.CodeBar"));
        Assert.True(Shown("GameSetup.PlayerUI"));
        Assert.False(Shown("GameSetup.Mode"));

        // Picking a colour both records the choices and loads the table.
        Play("click GameSetup.Computer", "click GameSetup.Player4", "click GameSetup.GreenColor");
        Assert.Equal(("Computer", "Classic", 4, "Green"), (GameSetup.GameType, GameSetup.GameMode, GameSetup.NoOfPlayers, GameSetup.PlayerColor));
        Assert.Equal("LudoTableScene", Engine.Scene);
    }

    [Fact]
    public void Player_names_follow_the_chosen_number_of_players()
    {
        Lobby();
        // The two-player name field is typed last and must not replace the first name.
        Play("click GameSetup.Player3", "type GameSetup.player3p1 Asha", "type GameSetup.player3p2 Ben", "type GameSetup.player3p3 Chitra",
            "type GameSetup.player2p1 Dev");
        Assert.Equal(("Asha", "Ben", "Chitra"), (GameSetup.Player1Name, GameSetup.Player2Name, GameSetup.Player3Name));
    }

    [Fact]
    public void Player_count_tab_turns_its_button_on_and_shows_its_panel_alone()
    {
        Lobby();
        // The click passes button3's Button component to ChangeSprite.
        Play("click ChangeButton.ChangeSprite ChangeButton.button3");
        Assert.Equal("ImageOff ImageOn ImageOff", Sprites());
        Assert.Equal((false, true, false), (Shown("ChangeButton.Panel2"), Shown("ChangeButton.Panel3"), Shown("ChangeButton.Panel4")));
        Play("click ChangeButton.ChangeSprite ChangeButton.button4");
        Assert.Equal("ImageOff ImageOff ImageOn", Sprites());
        Assert.Equal((false, false, true), (Shown("ChangeButton.Panel2"), Shown("ChangeButton.Panel3"), Shown("ChangeButton.Panel4")));
        Play("click ChangeButton.ChangeSprite ChangeButton.button2");
        Assert.Equal("ImageOn ImageOff ImageOff", Sprites());
        Assert.Equal((true, false, false), (Shown("ChangeButton.Panel2"), Shown("ChangeButton.Panel3"), Shown("ChangeButton.Panel4")));
    }

    /// <summary>
    /// Lists the sprite names in tab order. They are the ImageOn and ImageOff field names that Host
    /// gave its sprites.
    /// </summary>
    static string Sprites()
    {
        return string.Join(" ", Array.ConvertAll(new[] { "button2", "button3", "button4" },
            button => Host.Objects["ChangeButton." + button].GetComponent<Image>().sprite.name));
    }

    [Fact]
    public void Sound_switches_toggle_their_crosses()
    {
        Lobby();
        // The crosses start hidden, so one click of each switch shows its cross and a second click
        // hides it.
        Play("click GameSetup.Audio", "click GameSetup.Music");
        Assert.True(Shown("GameSetup.AudioCross") && Shown("GameSetup.MusicCross"));
        Play("click GameSetup.Audio", "click GameSetup.Music");
        Assert.False(Shown("GameSetup.AudioCross") || Shown("GameSetup.MusicCross"));
    }

    [Fact]
    public void Table_shows_the_lobby_choices_and_names_and_leave_returns_to_the_lobby()
    {
        Lobby();
        // One raise gives the 1,000 bet and 2,000 win checked below. The two players come from the
        // default count, since no count is chosen.
        Play("click GameSetup.Local", "click GameSetup.Rush", "click GameSetup.increaseAmount",
            "type GameSetup.player2p1 Asha", "type GameSetup.player2p2 Ben", "click GameSetup.Print");
        Assert.Equal("LudoTableScene", Engine.Scene);
        Assert.True(Shown("Table.TableInfo"));
        Assert.False(Shown("Table.ShareCode"));
        Assert.Equal("Rush 2,000 ₹ 2 Players 1,000 ₹ Asha Ben", string.Join(" ", Text("Table.GameModeText"), Text("Table.PriceBetWinText"),
            Text("Table.NoOfPlayersText"), Text("Table.PlayerBetText"), Text("Table.Player1Name"), Text("Table.Player2Name")));

        // Leave returns to the lobby, whose Friends choice makes the table show a four-digit share
        // code instead of the info panel.
        Play("click Table.Leave", "click GameSetup.Friends", "click GameSetup.Print");
        Assert.True(Shown("Table.ShareCode"));
        Assert.False(Shown("Table.TableInfo"));
        Assert.Matches("^[0-9]{4}$", Text("Table.TableCodeText"));
        Play("click Table.Leave");
        Assert.Equal("IndexScene", Engine.Scene);
    }

    [Fact]
    public void Back_to_the_lobby_loads_it()
    {
        Engine.Load("LudoTableScene");
        Play("click LoadScene.Scene");
        Assert.Equal("IndexScene", Engine.Scene);
    }

    [Fact]
    public void Tokens_record_the_blocks_square_they_enter_and_ignore_other_tokens()
    {
        // Console output is captured to see which tokens print the square they enter.
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        Engine.Load("LudoTableScene");
        foreach (var colour in new[] { "Red", "Green", "Blue", "Yellow" })
        {
            foreach (var rank in new[] { "I", "II", "III", "IV" })
            {
                var token = colour + "Player" + rank;
                // The static square field is named after the token with its first letter lowered,
                // e.g. redPlayerI_ColName, and holds "none" before any entry.
                var square = typeof(Table).Assembly.GetType(token + "_Script").GetField(char.ToLower(token[0]) + token[1..] + "_ColName");
                Assert.Equal("none", square.GetValue(null));
                // The square name is not wired, so enter makes a blocks-tagged object. The second
                // enter pairs the token with another token, never itself, and must leave the
                // square unchanged.
                Play("enter " + token + " " + colour + rank + "Square", "enter " + token + " " + (token == "RedPlayerI" ? "BluePlayerI" : "RedPlayerI"));
                Assert.Equal(colour + rank + "Square", square.GetValue(null));
                // Only Blue and Green tokens are expected to print their square.
                Assert.Equal(colour is "Blue" or "Green", printed.ToString().Contains(colour + rank + "Square"));
            }
        }
        Console.SetOut(console);
    }
}
