using UnityEngine;
using StartApp;

/// <summary>
/// Closes the turbo popup and resumes time after the race scene paused it.
/// </summary>
public class CloseIcon : TouchClass
{
    public GameObject CloseIcone;
    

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

            CloseIcone.SetActive(false);
            // Resumes the game; the race scene froze it with timeScale 0 in Awake.
            Time.timeScale = 1;
        }
    }
}
