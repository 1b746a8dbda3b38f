/*
 * Sets up a free-mode race when the scene loads. Awake activates the player car for the saved
 * "Cars" index together with one random AI car, pauses time and fills the three turbo counters.
 * Start then sets the drivetrain to automatic or manual from the "Gear" value read in Awake. Start
 * finds the Drivetrain with FindObjectOfType, which only sees active objects.
 */
using UnityEngine;
using StartApp;
using PlayerPrefs = PreviewLabs.PlayerPrefs;



public class ReciverController_FreeMod : MonoBehaviour
{
    private int Car;
    public CarList CarListtClass;
    public TouchDriveManager TouchDriveManager;
    public GameObject Steer;
    public GameObject Arrows;
    public GameObject CountTurbo;
    public GUIText Turbo1Text;
    public GUIText Turbo2Text;
    public GUIText Turbo3Text;
    private  Drivetrain drivetrain;
    private int Gear;
    public GameObject Geargameobject;
    [HideInInspector()]
    public int randomNumber ;
    public GameObject[] AIArray = new GameObject[2];


    void Awake()
    {
        // Select Cars
        Car = PlayerPrefs.GetInt("Cars");
        Gear = PlayerPrefs.GetInt("Gear");
        // Indexes 0 to 5 pick the CarsArray entry with the same number; any other index activates
        // no player car and no AI car.
        switch (Car)
        {
            case 0:
                { 
                    CarListtClass.CarsArray[0].SetActive(true);
                    RoundomAIcars();
                    break;
                }
            case 1:
                {
                    CarListtClass.CarsArray[1].SetActive(true);
                    RoundomAIcars();
                    break;
                }
            case 2:
                {
                    CarListtClass.CarsArray[2].SetActive(true);
                    RoundomAIcars();
                    break;
                }
            case 3:
                {
                    CarListtClass.CarsArray[3].SetActive(true);
                    RoundomAIcars();
                    break;
                }
            case 4:
                {   
                    CarListtClass.CarsArray[4].SetActive(true);
                    RoundomAIcars();
                    break;
                }
            case 5:
                {
                    CarListtClass.CarsArray[5].SetActive(true);
                    RoundomAIcars();
                    break;
                }
        }

    

        CountTurbo.SetActive(true);

       
        // Time is stopped here; CloseIcon sets timeScale back to 1 when its close button is
        // released.
        Time.timeScale = 0;
        Turbo1Text.text = PlayerPrefs.GetInt("Turbo1Count").ToString();
        Turbo2Text.text = PlayerPrefs.GetInt("Turbo2Count").ToString();
        Turbo3Text.text = PlayerPrefs.GetInt("Turbo3Count").ToString();
    }

    void Start()
    {
        drivetrain = FindObjectOfType<Drivetrain>();
        // Gear 2 is the only value that selects manual and shows the gear control; 1, 0 and any
        // other value mean automatic.
        if (Gear == 1)
        {
            drivetrain.automatic = true;
        }
        else if (Gear == 2)
        {
            drivetrain.automatic = false;
            Geargameobject.SetActive(true);
            
        }
        else
        {
            drivetrain.automatic = true;  
        }
    }
    // Ai select in game start 
    void RoundomAIcars()
    {
        System.Random rnd = new System.Random();
        // Next(0, 5) yields 0 to 4, so AIArray needs at least five entries. The chosen index is
        // also stored under "AI".
        randomNumber = rnd.Next(0, 5);
        
        AIArray[randomNumber].SetActive(true);
        PlayerPrefs.SetInt("AI", randomNumber);
    }

   
}
