using UnityEngine;

/// <summary>
/// Base of every touch button. Each Update walks the touches: currTouch is the index of the touch at
/// hand; a touch on this object's GUITexture begins, stays or ends on the button, and every ending
/// touch, wherever it is, also counts as ending anywhere.
/// </summary>
public class TouchClass : MonoBehaviour {

	public static int currTouch;
	/// <summary>
	/// The touch that began on this button. It starts at a value no touch index takes, so a release
	/// whose touch began elsewhere is ignored.
	/// </summary>
	public int touch2Watch = NoTouch;
	const int NoTouch = -1;

	public virtual void Update()
	{
		GUITexture button = guiTexture;
		for (int i = 0; i < Input.touchCount; i++)
		{
			currTouch = i;
			Touch touch = Input.GetTouch(i);
			if (button != null && button.HitTest(touch.position))
			{
				if (touch.phase == TouchPhase.Began)
					OnTouchBeganTouch();
				else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
					OnTouchStayed();
				else if (touch.phase == TouchPhase.Ended)
					OnTouchEnded();
			}
			if (touch.phase == TouchPhase.Ended)
			{
				OnTouchEndedAnywhere();
				// The watched touch is over, so the next release must begin here again.
				if (touch2Watch == i)
					touch2Watch = NoTouch;
			}
		}
	}

	public virtual void OnTouchBeganTouch() {}
	public virtual void OnTouchStayed() {}
	public virtual void OnTouchEnded() {}
	public virtual void OnTouchEndedAnywhere() {}
}
