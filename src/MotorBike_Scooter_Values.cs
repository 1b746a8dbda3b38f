/*
 * Holds the tuning numbers that MotorBike_Scooter_Engine reads every frame, filled from a preset
 * chosen by vehicleSettings.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class MotorBike_Scooter_Values : MonoBehaviour 
{
	public string vehicleSettings;
	
	public int maxFrontSpeed;
	public int maxRearSpeed;
	public int mass;
	
	public int steerProcentage;
	public float stabilityProcentage;
	public int brakeProcentage;
	public int engineProcentage;
 
 	public float speedCalculator;
 
// Use this for initialization
	void Start () 
	{
		// Own is written only once at start, so later inspector edits stay; an unknown name leaves
		// the fields as set.
		if ( vehicleSettings == "Own" )
		{
			maxFrontSpeed = 65;
			maxRearSpeed = 15;
			mass = 500;
			
			steerProcentage = 50;
			stabilityProcentage = 70.0f;
			brakeProcentage = 50;
			engineProcentage = 50;
			
			speedCalculator = 3.5f;
		}
	}
	
	/// <summary>
	/// Normal and Racing are rewritten every frame, so inspector edits to these fields are lost
	/// while either is chosen.
	/// </summary>
	void Update ()
	{ 
		// NORMAL SETTINGS
		if ( vehicleSettings == "Normal" )
		{
			maxFrontSpeed = 65;
			maxRearSpeed = 15;
			mass = 500;
			
			steerProcentage = 50;
			stabilityProcentage = 70.0f;
			brakeProcentage = 50;
			engineProcentage = 50;
			
			speedCalculator = 3.5f;
		}
  		
		 // RACING SETTINGS
		 else if ( vehicleSettings == "Racing" )
		 {
		  maxFrontSpeed = 165;
		  maxRearSpeed = 25;
		  mass = 900;
		  
		  steerProcentage = 15;
		  stabilityProcentage = 2.0f;
		  brakeProcentage = 80;
		  engineProcentage = 100;
		  
		  speedCalculator = 6.5f;
		 }
 
	}
	
}
