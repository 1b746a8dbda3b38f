using UnityEngine;
using StartApp;


/// <summary>
/// Opens the market scene when a touch both begins and ends on this button.
/// </summary>
public class GoMarket : TouchClass
{
    
    //On Touch Screen Down
    public override void OnTouchBeganTouch()
    {

        touch2Watch = currTouch;
    }

    //On Touch Screen Up
    public override void OnTouchEnded()
    {
        if (currTouch == touch2Watch)
        {
            Application.LoadLevel("Market");
        }
    }

}
