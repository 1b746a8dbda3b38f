/*
 * Turns mouse or touch input into the steerAngle, ThrottleInformation and BrakeInformation that
 * Bike_Engine reads. Steering works like a virtual joystick: the press point is kept, the current
 * drag point is tracked, and their horizontal gap is scaled into steerAngle. Only input left of
 * three quarters of the screen width steers. On iPhone and Android, touches in the right quarter
 * drive throttle and brake zones instead. ExecuteInEditMode makes Update and OnGUI run in the
 * editor as well.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class SteerControl : MonoBehaviour
{
	public Vector2 mousePosition;

	public Vector2 SearchingPosition;

	public Vector2 TypedPosition;

	public Vector2 LastTypedPosition;

	public float steerAngle;

	public string ThrottleInformation;

	public string BrakeInformation;

	public Rect FirstPosition;

	public Rect SecondPosition;

	public Texture GUIFingerPrint1;

	public Texture GUIFingerPrint2;

	public Texture GUIThrottle;

	public Texture GUIBrake;

	public GUIStyle GUIStyle1;

	public virtual void Start()
	{
		steerAngle = 0;
		ThrottleInformation = "StopAccelerating";
		BrakeInformation = "StopBraking";
	}

	public virtual void Update()
	{
		if ((Application.platform != RuntimePlatform.IPhonePlayer) && (Application.platform != RuntimePlatform.Android))
		{
			mousePosition.x = Input.mousePosition.x;
			mousePosition.y = Input.mousePosition.y;

			// Integer maths: with Screen.width 1000 the limit is 500 + 250, so only x below 750
			// steers.
			if (!(Input.mousePosition.x >= Screen.width / 2 + Screen.width / 4))
			{
				if (Input.GetButtonDown("Fire1"))
				{
					TypedPosition.x = Input.mousePosition.x;
					TypedPosition.y = Input.mousePosition.y;
				}

				if (Input.GetButton("Fire1"))
				{
					SearchingPosition.x = Input.mousePosition.x;
					SearchingPosition.y = Input.mousePosition.y;
				}

				if (Input.GetButtonUp("Fire1"))
				{
					// Release moves both points to -9999, which makes steerAngle 0 and places the
					// drawn markers off screen.
					TypedPosition.x = -9999;
					TypedPosition.y = -9999;
					SearchingPosition.x = -9999;
					SearchingPosition.y = -9999;
				}

				steerAngle = (SearchingPosition.x / 100) - (TypedPosition.x / 100);

				// Centring reads the rectangle's width from the previous frame before replacing
				// it; each marker is a square a tenth of the screen width wide.
				FirstPosition = new Rect(TypedPosition.x - (FirstPosition.width / 2), (Screen.height - TypedPosition.y) - (FirstPosition.height / 2), (Screen.width / 10), (Screen.width / 10));
				SecondPosition = new Rect(SearchingPosition.x - (SecondPosition.width / 2), (Screen.height - SearchingPosition.y) - (SecondPosition.height / 2), (Screen.width / 10), (Screen.width / 10));
			}
		}
		else if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
		{
			// Touches are handled in order, so with several in the steering area the last one sets
			// steerAngle.
			for (int i = 0, n = Input.touchCount; i < n; i++)
			{
				mousePosition.x = Input.GetTouch(i).position.x;
				mousePosition.y = Input.GetTouch(i).position.y;

				if (!(Input.GetTouch(i).position.x >= Screen.width / 2 + Screen.width / 4))
				{
					if (Input.GetTouch(i).phase == TouchPhase.Began)
					{
						TypedPosition.x = Input.GetTouch(i).position.x;
						TypedPosition.y = Input.GetTouch(i).position.y;

						// A touch in the right quarter copies this saved press point back into
						// TypedPosition, undoing an earlier Ended reset.
						LastTypedPosition.x = TypedPosition.x;
						LastTypedPosition.y = TypedPosition.y;
					}

					SearchingPosition.x = Input.GetTouch(i).position.x;
					SearchingPosition.y = Input.GetTouch(i).position.y;

					if (Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						TypedPosition.x = -9999;
						TypedPosition.y = -9999;
						SearchingPosition.x = -9999;
						SearchingPosition.y = -9999;
					}

					// This path uses 160 pixels of drag per unit, so 320 pixels right gives 2.
					steerAngle = (SearchingPosition.x / 160) - (TypedPosition.x / 160);

					FirstPosition = new Rect(TypedPosition.x - (FirstPosition.width / 2), (Screen.height - TypedPosition.y) - (FirstPosition.height / 2), (Screen.width / 10), (Screen.width / 10));
					SecondPosition = new Rect(SearchingPosition.x - (SecondPosition.width / 2), (Screen.height - SearchingPosition.y) - (SecondPosition.height / 2), (Screen.width / 6), (Screen.width / 6));
				}
				else
				{
					TypedPosition.x = LastTypedPosition.x;
					TypedPosition.y = LastTypedPosition.y;
				}

				if (!(Input.GetTouch(i).position.x <= Screen.width / 2 + Screen.width / 4))
				{
					// Throttle zone in touch coordinates, measured from the bottom: x strictly
					// between width-150 and width, and y strictly between 50 and 150, since height
					// minus (height - 150) is 150. The brake zone below uses y between 150 and
					// 300.
					if ((!(Input.GetTouch(i).position.x <= (Screen.width) - 150)) && (!(Input.GetTouch(i).position.x >= (Screen.width))) && (!(Input.GetTouch(i).position.y >= (Screen.height) - ((Screen.height) - 150))) && (!(Input.GetTouch(i).position.y <= (Screen.height) - ((Screen.height) - 50))))
					{
						// Only a Stationary touch starts it; a moving finger leaves the state as
						// it was, and Ended stops it.
						if (Input.GetTouch(i).phase == TouchPhase.Stationary)
						{
							ThrottleInformation = "Accelerate";
						}

						if (Input.GetTouch(i).phase == TouchPhase.Ended)
						{
							ThrottleInformation = "StopAccelerating";
						}
					}
					else
					{
						// Any right-quarter touch outside this zone, including one on the brake
						// zone, resets the throttle.
						ThrottleInformation = "StopAccelerating";
					}

					if ((!(Input.GetTouch(i).position.x <= (Screen.width) - 150)) && (!(Input.GetTouch(i).position.x >= (Screen.width))) && (!(Input.GetTouch(i).position.y >= (Screen.height) - ((Screen.height) - 300))) && (!(Input.GetTouch(i).position.y <= (Screen.height) - ((Screen.height) - 150))))
					{
						if (Input.GetTouch(i).phase == TouchPhase.Stationary)
						{
							BrakeInformation = "Brake";
						}

						if (Input.GetTouch(i).phase == TouchPhase.Ended)
						{
							BrakeInformation = "StopBraking";
						}
					}
					else
					{
						BrakeInformation = "StopBraking";
					}
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
		{
			GUI.Button(new Rect(FirstPosition), GUIFingerPrint1, GUIStyle1);
			GUI.Button(new Rect(SecondPosition), GUIFingerPrint2, GUIStyle1);
			GUI.RepeatButton(new Rect((Screen.width) - 150, (Screen.height) - 140, 100, 100), GUIThrottle, GUIStyle1);
			GUI.RepeatButton(new Rect((Screen.width) - 150, (Screen.height) - 290, 100, 100), GUIBrake, GUIStyle1);
		}
		else if ((Application.platform != RuntimePlatform.IPhonePlayer) && (Application.platform != RuntimePlatform.Android))
		{
			GUI.Label(new Rect(0, Screen.height - 20, 300, 50), "CONTROL: 'A'W'S'D', ACTION: 'SPACE' AND 'Q'");
		}
	}
}
