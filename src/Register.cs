/*
 * Collects a new account from the form and checks each field and the typed OTP. On success it
 * writes a four-line text file, named after the phone number, into the persistent data folder,
 * then swaps the register panel for the login panel. sendOTP must run first, so that randomNumber
 * holds the code the OTP field is compared with. Update copies the form fields into the private
 * strings each frame and lets Tab and Return drive focus and submission. The stored password is a
 * PBKDF2 string, not the plain text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using Debug = UnityEngine.Debug;



public class Register : MonoBehaviour
{
    public GameObject firstname;
    public GameObject lastname;
    public Dropdown Country;
    public GameObject phnumber;
    public GameObject password;
    public InputField OTP;
    public GameObject register;
    public GameObject login;

    public string FirstName;
    public string LastName;
    private string CountryName;
    private string PhoneNumber;
    private string Password;
    public string Otp;
    
    public string randomNumber;

    private string Form;

    public Text error;

    /// <summary>
    /// Set only by Verify on a match, and read by RegisterButton before the file is written.
    /// </summary>
    private bool OTPValid;

    // Start is called before the first frame update
    void Start()
    {
        OTP.characterLimit = 4;
    }

    public void RegisterButton()
    {
        var FirstName_check = false;
        var LastName_check = false;
        var CountryName_check = false;
        var PasswordLen_check = false;
        var PhoneNumber_check = false;

        // Each failed check overwrites error.text, so when several fail only the last message in
        // this order shows; for example, an empty password hides an empty first name.
        if (PhoneNumber != "")
        {
            // A number of any length other than 10 also falls into the else branch and shows the
            // already-exists message.
            if (PhoneNumber.Length == 10 && !File.Exists(getPath() + PhoneNumber + ".txt"))
            {
                PhoneNumber_check = true;
            }
            else
            {
                error.text = "Phone Number Already Exist";
            }
        }
        else
        {
            error.text = "Phone Number frield is empty.";
        }
       

        if(FirstName != "")
        {
            FirstName_check = true;
        }
        else
        {
            error.text = "First name Field is empty";
        }

        if(LastName != "")
        {
            LastName_check = true;
        }
        else
        {
            error.text = "Last name Field is empty";
        }

        if(CountryName != "")
        {
            CountryName_check = true;
        }
        else
        {
            error.text = "Country Field is empty";
        }


        if( Password != "")
        {
            // A length above 5 means at least six characters.
            if(Password.Length > 5)
            {
                PasswordLen_check = true;
            }
            else
            {
                error.text = "Password Must at least be 6 characters long";
            }
        }
        else
        {
            error.text = "Password Field is empty";
        }

        Otp = OTP.text;
        // Verify runs synchronously up to its first yield, so OTPValid is already set when the
        // checks below read it.
        StartCoroutine(Verify());

        if (FirstName_check == true)
        {
            if(LastName_check == true && CountryName_check == true)
            {
                if(PasswordLen_check == true)
                {
                    if(PhoneNumber_check == true  && OTPValid == true)
                    {
                        Password = HashPassword(Password);
                        // This is the layout Login reads: full name, country, phone number, then
                        // the hash string, one per line.
                        Form = FirstName + " " + LastName + Environment.NewLine + CountryName + Environment.NewLine + PhoneNumber + Environment.NewLine + Password;
                        File.WriteAllText(getPath() + PhoneNumber + ".txt", Form);
                        error.text = "Registration Successful";
                        firstname.GetComponent<InputField>().text = "";
                        lastname.GetComponent<InputField>().text = "";
                        phnumber.GetComponent<InputField>().text = "";
                        password.GetComponent<InputField>().text = "";
                        register.SetActive(false);
                        login.SetActive(true);

                    }
                }
            }
        }

    }


    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (firstname.GetComponent<InputField>().isFocused == true)
            {
                lastname.GetComponent<InputField>().Select();
            }

            if (lastname.GetComponent<InputField>().isFocused == true)
            {
                Country.Select();
            }

            if (phnumber.GetComponent<InputField>().isFocused == true)
            {
                password.GetComponent<InputField>().Select();
            }
        }

        if (Input.GetKeyDown(KeyCode.Return))
        {
            // The fields are read at the end of Update, so Return uses the values from the
            // previous frame.
            if (PhoneNumber != "" && Password != "" && LastName != "" && FirstName != "" && CountryName != "")
            {
                RegisterButton();
            }
        }

        FirstName = firstname.GetComponent<InputField>().text;
        LastName = lastname.GetComponent<InputField>().text;
        CountryName = Country.options[Country.value].text;
        PhoneNumber = phnumber.GetComponent<InputField>().text;
        Password = password.GetComponent<InputField>().text;
    
    }
    
    public void sendOTP()
    {
        randomNumber = NextSecureNumber(1000, 9999).ToString();
        var message = "Hey " + PhoneNumber + " Your OTP is " + randomNumber;
        error.text = message;
    }
    
    private IEnumerator Verify() {
        if (Otp.Equals(randomNumber)) {
            print("OTP verified");
            error.text = "OTP Valid";
            OTPValid = true;
            yield return new WaitForSeconds(3);
        }
        else
        {
            print("OTP not verified");

        }
    }

    private static string HashPassword(string password)
    {
        // Rfc2898DeriveBytes makes a random 16-byte salt and derives a 32-byte key over 100000
        // iterations. The result is stored as "100000:salt:hash" with both parts in Base64, 24 and
        // 44 characters long.
        const int iterations = 100000;
        using (var pbkdf2 = new Rfc2898DeriveBytes(password, 16, iterations))
        {
            var hash = pbkdf2.GetBytes(32);
            return iterations + ":" + Convert.ToBase64String(pbkdf2.Salt) + ":" + Convert.ToBase64String(hash);
        }
    }

    private static int NextSecureNumber(int minValue, int maxValue)
    {
        var bytes = new byte[4];
        using (var rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(bytes);
        }
        // Same mapping as in Login: the code ranges from 1000 to 9998.
        return minValue + (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(maxValue - minValue));
    }

    private static string getPath()
    {
        // Accounts are kept as one file per phone number under this folder.
        return Application.persistentDataPath + "/";
    }
}
