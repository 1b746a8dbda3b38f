/*
 * Switches between two gear modes stored in the "Gear" key. GearSYS sets which mode this button
 * selects, and Arrow1 and Arrow2 show the current one. Start restores the arrows from the saved
 * value, and each matching tap saves and flushes the new value at once.
 */
using UnityEngine;
using StartApp;
using PlayerPrefs = PreviewLabs.PlayerPrefs;


public class GearSystem : TouchClass
{
    [Range(1, 2)]
    public int GearSYS;
    private int Gear;
    public GameObject Arrow1;
    public GameObject Arrow2;

    void Start()
    {
        Gear = PlayerPrefs.GetInt("Gear");
        // 0 is handled like 1, so the mode-1 arrow shows when the stored value is 0. Values other
        // than 0, 1 and 2 leave both arrows as they are.
        if (Gear == 1 ||Gear == 0)
        {
            Arrow2.SetActive(true);
            Arrow1.SetActive(false);
        }
        else if (Gear == 2)
        {
            Arrow1.SetActive(true);
            Arrow2.SetActive(false);
        }
      
    }

    //On Touch Screen Down
    public override void OnTouchBeganTouch()
    {

        touch2Watch = currTouch;
    }

    //On Touch Screen Up
    public override void OnTouchEnded()
    {
        switch (GearSYS)
        {
            case 1:
                {
                    if (currTouch == touch2Watch)
                    {
                        PlayerPrefs.SetInt("Gear" , 1);
                        PlayerPrefs.Flush();
                        Arrow2.SetActive(true);
                        Arrow1.SetActive(false);
                    }
                    break;
                }
             case 2:
                {
                    if (currTouch == touch2Watch)
                    {
                        PlayerPrefs.SetInt("Gear" , 2);
                        PlayerPrefs.Flush();
                        Arrow1.SetActive(true);
                        Arrow2.SetActive(false);
                    }
                    break;
                }
       }
    }
}
