using UnityEngine;
using StartApp;


/// <summary>
/// Loads the scene named "1" when a touch both begins and ends here.
/// </summary>
public class NextLevelScripts : TouchClass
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
            Application.LoadLevel("1");
        }
    }
   
}
