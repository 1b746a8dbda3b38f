/*
 * Charges the player for a car when a tap is released over this object. It reads the car index
 * from the "Cars" key and stores the marker value under that car's purchase key. It then subtracts
 * the price from the balance kept in "_D_ollers", flushes, hides Scene and loads the MakeYourCars
 * scene. The balance is read once in Start, so the deduction applies to that snapshot. Indexes
 * other than 2 to 5 change nothing.
 */
using UnityEngine;
using StartApp;
using PlayerPrefs = PreviewLabs.PlayerPrefs;


public class BuyCars : TouchClass
{
    public GameObject Scene;
    /// <summary>
    /// Balance snapshot taken in Start; BuyCar subtracts the price from it and writes the result
    /// back to "_D_ollers".
    /// </summary>
    private int Medals;

    void Start()
    {
        Medals = PlayerPrefs.GetInt("_D_ollers");

    }

    //On Touch Screen Down
    public override void OnTouchBeganTouch()
    {

        touch2Watch = currTouch;
    }

    //On Touch Screen Up
    public override void OnTouchEnded()
    {
        // A release counts only when it belongs to the touch recorded on press; any other release
        // is ignored.
        if (currTouch == touch2Watch)
        {
            BuyCar();
        }
    }

    void BuyCar()
    {
        int Car = PlayerPrefs.GetInt("Cars");
        // Each index writes the purchase key one number higher than itself. For example, index 2
        // sets IsCar3_Buy and a balance of 20000 becomes 5000.
        switch (Car)
        {
            //Car 2
         
            case 2:
                {
                    PlayerPrefs.SetInt("IsCar3_Buy", 424037021);
                    Medals = Medals - 15000;
                    PlayerPrefs.SetInt("_D_ollers", Medals);
                    PlayerPrefs.Flush();
                    Scene.SetActive(false);
                    Application.LoadLevel("MakeYourCars");
                    break;
                }
            //Car 3
            case 3:
                {

                    PlayerPrefs.SetInt("IsCar4_Buy", 424037021);
                    Medals = Medals - 5000;
                    PlayerPrefs.SetInt("_D_ollers", Medals);
                    PlayerPrefs.Flush();
                    Scene.SetActive(false);
                    Application.LoadLevel("MakeYourCars");
                    break;
                }
            //Car 4
            case 4:
                {
                    PlayerPrefs.SetInt("IsCar5_Buy", 424037021);
                    Medals = Medals - 12000;
                    PlayerPrefs.SetInt("_D_ollers", Medals);
                    PlayerPrefs.Flush();
                    Scene.SetActive(false);
                    Application.LoadLevel("MakeYourCars");
                    break;
                }
            //Car 5
            case 5:
                {
                    PlayerPrefs.SetInt("IsCar6_Buy", 424037021);
                    Medals = Medals - 25000;
                    PlayerPrefs.SetInt("_D_ollers", Medals);
                    PlayerPrefs.Flush();
                    Scene.SetActive(false);
                    Application.LoadLevel("MakeYourCars");
                    break;
                }
        }
    }
    void OnApplicationPause()
    {

        PlayerPrefs.Flush();

    }

    void OnApplicationQuit()
    {

        PlayerPrefs.Flush();


    }
}
