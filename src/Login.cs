/*
 * Runs a phone-number login. LoginButton looks up the account file written by Register, and if its
 * third line matches the entered number, it makes a four-digit OTP and shows it in the error text.
 * Update copies the input fields into Mobile and Otp each frame. Once a full four-character OTP is
 * typed, Update starts Verify; a match sets loginTrue and loads IndexScene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class Login:MonoBehaviour {
    public GameObject mobile;
    public InputField IF1;
    public Text error;
    public static bool loginTrue;
    public string Mobile;
    public string Otp;
    public string[] lines;
    private string decryptedPass;
    
    private string randomNumber;


    private string message;

    public void LoginButton() {
        var passcheck = false;
        if (Mobile != "") {
            if (File.Exists(getPath() + Mobile + ".txt") == true) {
                lines = File.ReadAllLines(getPath() + Mobile + ".txt");
                // Register writes the phone number on the third line, so lines[2] is compared with
                // the entered number.
                if (lines[2].Equals(Mobile)) {
                    passcheck = true;
                }
            }
            else {
                error.text = "Mobile Number is Incorrect";
            }
        }
        else {
            error.text = "Mobile Number is empty";
        }

        if (passcheck) {
            sendOTP();
        }
    }

    // Start is called before the first frame update
    void Start() {
        IF1.characterLimit = 4;
    }

    // Update is called once per frame
    void Update() {
        Input.GetKeyDown(KeyCode.Tab);
        if (Input.GetKeyDown(KeyCode.Return) && Mobile != "") {
            LoginButton();
        }

        // Otp is set to the field text at the end of every frame, so this test passes only in the
        // frame the four-character text changes, which starts Verify once per entry.
        if (IF1.text.Length == 4 && IF1.text != Otp) {
            Otp = IF1.text;

            StartCoroutine(Verify());
        }

        Mobile = mobile.GetComponent<InputField>().text;
        Otp = IF1.text;
    }

    public void sendOTP() {
        var FullName = lines[0];
        var PasswordHash = lines[3];
        randomNumber = NextSecureNumber(1000, 9999).ToString();
        message = "Hey " + FullName + " Your OTP is " + randomNumber;
        error.text = message;
    }


    /// <summary>
    /// If no OTP has been sent, randomNumber is null, the comparison fails and the error branch
    /// runs.
    /// </summary>
    private IEnumerator Verify() {
        if (Otp.Equals(randomNumber)) {
            error.text = "Login Success";
            yield return new WaitForSeconds(3);
            loginTrue = true;
            SceneManager.LoadScene("IndexScene");
        }
        else {
            error.text = "Please Check the OTP again";
            yield return new WaitForSeconds(5);
            loginTrue = false;
            error.text = message;
        }
    }

    private static int NextSecureNumber(int minValue, int maxValue) {
        var bytes = new byte[4];
        using (var rng = RandomNumberGenerator.Create()) {
            rng.GetBytes(bytes);
        }
        // Maps four random bytes into minValue to maxValue - 1; with 1000 and 9999 the code is
        // always four digits, from 1000 to 9998.
        return minValue + (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(maxValue - minValue));
    }

    private static string getPath() {
        return Application.persistentDataPath + "/";
    }
}
