/*
 * Draws on-screen buttons that switch between an inside and an outside camera-and-vehicle pair
 * and, on iPhone and Android, toggle CarEngine's static Accelerometer flag.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraChanger : MonoBehaviour
{
	public GameObject CarIn;

	public GameObject CamIn;

	public GameObject CarOut;

	public GameObject CamOut;

	/// <summary>
	/// Static, so all CameraChanger instances share it; true means the outside pair is showing and
	/// the single button offers the inside one, with each click flipping it.
	/// </summary>
	[NonSerialized]
	public static bool CameraCheck = true;

	public bool AccelerometerChanger;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		if (CameraCheck)
		{
			if (GUI.Button(new Rect(Screen.width / 2 + 50, 10, 150, 50), "Camera: CamIn"))
			{
				CamOut.SetActiveRecursively(false);
				CarOut.SetActiveRecursively(false);
				CarIn.SetActiveRecursively(true);
				CamIn.SetActiveRecursively(true);
				CameraCheck = false;
			}
		}
		else if (!CameraCheck && GUI.Button(new Rect(Screen.width / 2 + 50, 10, 150, 50), "Camera: CamOut"))
		{
			CarOut.SetActiveRecursively(true);
			CamOut.SetActiveRecursively(true);
			CamIn.SetActiveRecursively(false);
			CarIn.SetActiveRecursively(false);
			CameraCheck = true;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			// AccelerometerChanger tracks the flag this script last set; starting false, the first
			// press sets the flag true.
			if (!AccelerometerChanger)
			{
				if (GUI.Button(new Rect(Screen.width / 2 + 50, 70, 150, 50), "Accelerometer: ON"))
				{
					CarEngine.Accelerometer = true;
					AccelerometerChanger = true;
				}
			}
			else if (AccelerometerChanger && GUI.Button(new Rect(Screen.width / 2 + 50, 70, 150, 50), "Accelerometer: OFF"))
			{
				CarEngine.Accelerometer = false;
				AccelerometerChanger = false;
			}
		}
	}
}
