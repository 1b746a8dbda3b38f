/*
 * Takes a coupon typed into an on-screen field and, when the button is pressed, posts a request
 * and compares the typed text with the start of the server's reply. A match on the first 11
 * characters adds 100000 to the stored "_D_ollers" balance, and a match on the first 7 adds 3500.
 * Each coupon length keeps its own flag and code in preferences, so entering the last redeemed
 * code again pays nothing. A payout loads the Market scene; a mismatch shows an error message and
 * a fallback object.
 */
using System.Security.Cryptography;
using System.Text;
using System;
using RTLService;
using UnityEngine;
using System.Collections;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class InputTextControl : MonoBehaviour
{   private int _Dollers;
    public GUIText GuiTextCouponResult;
    public GameObject TwitterAli;
    public string secretKey = "YOUR_SECRET_KEY";
    public string GetHighscoreUrl = "http://scores.example/game/getHighscore.php";
    private string Score = string.Empty;
    public int maxNameLength = 45;
    // Adjust this to up the limit of characters.
    public int getLimitScore = 1;
    // Adjust this to the number of scores you want to retrieve.

    void OnGUI()
    {
        // name is the inherited object name, so the typed text becomes this GameObject's name and
        // is read back each frame, capped at maxNameLength characters.
        name = GUI.TextField(new Rect((Screen.width / 2 - 50), (Screen.height - 50), 350, 100), name, maxNameLength);
        if (GUI.Button(new Rect(100, (Screen.height - 50), 100, 50), "GO..."))
        {
            StartCoroutine("GetScore");
            print("Yes");
        }
    }


    IEnumerator GetScore()
    {
        Score = string.Empty;
        var form = new WWWForm();
        form.AddField("limit", getLimitScore);
        var www = new WWW(GetHighscoreUrl, form);
        // Waits until the request completes; an empty reply is treated as no connection or a busy
        // server.
        yield return www;
        if (www.text == string.Empty)
        {
            GuiTextCouponResult.text = RTL.GetText("لايوجد اتصال بالإنترنت أو السيرف مشغول حاول مرة أخرى No internet connect or server busy", RTL.NumberFormat.ARB, false, 0);
            TwitterAli.SetActive(true);
        }

        else
        {
            Score = www.text;



            var reply = www.text.Trim();
            // A reply too short to hold a code matches no name.
            var longCode = reply.Length < 11 ? null : reply.Substring(0, 11);
            var shortCode = reply.Length < 7 ? null : reply.Substring(0, 7);

            if (name == longCode)
            {
                if (PlayerPrefs.HasKey("_D_ollers"))
                {
                    _Dollers = PlayerPrefs.GetInt("_D_ollers");
                    // Only one long-code record is stored, so a different code passes this check
                    // and overwrites the record; a payout turns a balance of 2500 into 102500.
                    if (PlayerPrefs.HasKey("CopunUsed") && PlayerPrefs.GetInt("CopunUsed") == 100 && PlayerPrefs.GetString("CopunUsedSTR") == longCode)
                    {
                    }

                    else
                    {
                        PlayerPrefs.SetInt("_D_ollers", 100000 + _Dollers);
                        PlayerPrefs.SetInt("CopunUsed", 100);
                        PlayerPrefs.SetString("CopunUsedSTR", longCode);
                        // The balance and redemption record are flushed before the scene change so
                        // they are written before Market loads.
                        PlayerPrefs.Flush();
                        Application.LoadLevel("Market");
                    }
                }


                else
                {
                    // With no stored balance, _Dollers is 0 unless an earlier call set it, so the
                    // new balance is 100000.
                    PlayerPrefs.SetInt("_D_ollers", 100000 + _Dollers);
                    PlayerPrefs.SetInt("CopunUsed", 100);
                    PlayerPrefs.SetString("CopunUsedSTR", longCode);
                    PlayerPrefs.Flush();
                    GuiTextCouponResult.text = "Yes";
                    Application.LoadLevel("Market");
                }
            }

            else
            {
                GuiTextCouponResult.text = RTL.GetText("الكوبون غير صحيح راجع حسابي بتوبتر لأخر الكوبونات ...incorrect code", RTL.NumberFormat.ARB, false, 0);
                TwitterAli.SetActive(true);
            }


            if (name == shortCode)
            {
                if (PlayerPrefs.HasKey("_D_ollers"))
                {
                    _Dollers = PlayerPrefs.GetInt("_D_ollers");
                }
                // Short coupons use the separate "CopunUsed2" and "CopunUsedSTR2" keys, so they
                // are tracked apart from long coupons; 102500 becomes 106000 here.
                if (PlayerPrefs.HasKey("CopunUsed2") && PlayerPrefs.GetInt("CopunUsed2") == 100 && PlayerPrefs.GetString("CopunUsedSTR2") == shortCode)
                {
                }

                else
                {
                    PlayerPrefs.SetInt("_D_ollers", 3500 + _Dollers);
                    PlayerPrefs.SetString("CopunUsedSTR2", shortCode);
                    PlayerPrefs.SetInt("CopunUsed2", 100);
                    PlayerPrefs.Flush();
                    Application.LoadLevel("Market");
                }
            }
            else
            {
                GuiTextCouponResult.text = RTL.GetText("الكوبون غير صحيح راجع حسابي بتوبتر لأخر الكوبونات ...incorrect code", RTL.NumberFormat.ARB, false, 0);
                TwitterAli.SetActive(true);
            }
        }
    }

    public string Md5Sum(string input)
    {
        MD5 md5 = MD5.Create();
        // The ASCII bytes are hashed and each hash byte is written as two uppercase hex digits,
        // giving a 32-character string; a byte of 0x0A becomes "0A".
        byte[] inputBytes = Encoding.ASCII.GetBytes(input);
        byte[] hash = md5.ComputeHash(inputBytes);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2"));
        }
        return sb.ToString();
    }
}
