using UnityEngine;
using StartApp;


/// <summary>
/// Hides the car unlock popup without changing any saved state.
/// </summary>
public class CloseIcons : TouchClass
{
    public GameObject PopupIcons;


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

            PopupIcons.SetActive(false);

        }
    }
}
