/*
 * Holds per-vehicle tuning numbers and draws two toggle buttons: one swaps between the "In" and
 * "Out" car and camera object pairs, the other sets CarEngine's static Accelerometer flag on
 * Android and iPhone players. Preset values are written once in Start for "Own" and every frame in
 * Update for "Normal".
 */
using UnityEngine;

using System;
public class CarSettings : MonoBehaviour
{
	public string vehicleSettings;
	public int maxFrontSpeed;
	public int maxRearSpeed;
	public int mass = 1;
	public int steerProcentage;
	/// <summary>
	/// True while the Out pair is active; the button label is chosen from it.
	/// </summary>
	[NonSerialized]public static bool CameraCheck = true;
	public float stabilityProcentage;
	public int brakeProcentage;
	public int engineProcentage;
	public float speedCalculator;
	public GameObject CarIn;
	public GameObject CamIn;
	public GameObject CarOut;
	public GameObject CamOut;
	public bool AccelerometerChanger;
	public void  Start (){
		// Runs once, so these values can later be changed for "Own".
		if( vehicleSettings == "Own" ){
			
			
			maxFrontSpeed = 34;
			maxRearSpeed = 15;
			mass = 600;
			steerProcentage = 60;
			stabilityProcentage = 70;
			brakeProcentage = 50;
			engineProcentage = 40;
			speedCalculator = 1.5F;
		}
	}
	public void  Update (){
		// Rewritten every frame, so changes made elsewhere to these fields do not last for
		// "Normal".
		if( vehicleSettings == "Normal" ){
			
			
			maxFrontSpeed = 34;
			maxRearSpeed = 15;
			mass = 600;
			steerProcentage = 60;
			stabilityProcentage = 70;
			brakeProcentage = 50;
			engineProcentage = 40;
			speedCalculator = 1.5F;
		}
	}
	public void  OnGUI (){
		if( CameraCheck ){
			// Each press deactivates one pair before activating the other, then flips the flag so
			// the next OnGUI shows the other label.
			if( GUI.Button( new Rect( 5 , 80 , 150, 50 ), "Camera: CamIn" ) ){
				
				CamOut.SetActiveRecursively(false);
				CarOut.SetActiveRecursively(false);
				CarIn.SetActiveRecursively(true);
				CamIn.SetActiveRecursively(true);
				CameraCheck = false;
			}
		}else
			if( ! CameraCheck )if( GUI.Button( new Rect( 5 , 80 , 150, 50 ), "Camera: CamOut" )){
			CarOut.SetActiveRecursively(true);
			CamOut.SetActiveRecursively(true);
			CamIn.SetActiveRecursively(false);
			CarIn.SetActiveRecursively(false);
			CameraCheck = true;
		}
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
		{
			// AccelerometerChanger mirrors CarEngine.Accelerometer; the label names the state the
			// press will switch to.
			if( ! AccelerometerChanger ){
				if( GUI.Button( new Rect( 5 , 160 , 150, 50 ), "Accelerometer: ON" ) ){
					CarEngine.Accelerometer = true;
					AccelerometerChanger = true;
				}
			}else
				if( AccelerometerChanger )if( GUI.Button( new Rect( 5 , 160 , 150, 50 ), "Accelerometer: OFF" ) ){
				CarEngine.Accelerometer = false;
				AccelerometerChanger = false;
			}
		}
	}
}
