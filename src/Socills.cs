/*
 * Opens one of two social profile pages when a touch that began on this object ends, with SoiKind
 * choosing which.
 */
using UnityEngine;

public class Socills : TouchClass {
    [Range (1, 2)]
    public int SoiKind; //twitter = 1 instagram = 2
    public override void OnTouchBeganTouch () {
        touch2Watch = currTouch;
    }
    public override void OnTouchEnded () {
        // Acts only when the ending touch is the one recorded at touch start.
        if (currTouch == touch2Watch) {
            // Any value other than 1 or 2 matches no case and opens nothing.
            switch (SoiKind) {
                case 1:
                    Application.OpenURL ("https://twitter.com/sample_profile");
                    break;
                case 2:
                    Application.OpenURL ("http://instagram.com/sample_profile");
                    break;
            }
        }

    }
}
