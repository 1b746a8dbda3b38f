/*
 * Holds the tuning numbers Bike_Engine reads every frame. With vehicleSettings "Own", a preset is
 * written once at Start, so later inspector edits stay. With "Normal", Update rewrites the same
 * preset every frame, and any other value leaves inspector values untouched.
 */
using System;
using UnityEngine;

[Serializable]
public class Bike_Values : MonoBehaviour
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

	public Bike_Values()
    => mass = 1;

	public virtual void Start()
	{
		if (vehicleSettings == "Own")
		{
			maxFrontSpeed = 34;
			maxRearSpeed = 15;
			mass = 600;

			steerProcentage = 40;
			stabilityProcentage = 70;
			brakeProcentage = 50;
			engineProcentage = 30;

			speedCalculator = 1.5f;
		}
	}

	public virtual void Update()
	{
		if (vehicleSettings == "Normal")
		{
			maxFrontSpeed = 34;
			maxRearSpeed = 15;
			mass = 600;

			steerProcentage = 40;
			stabilityProcentage = 70;
			brakeProcentage = 50;
			engineProcentage = 30;

			speedCalculator = 1.5f;
		}
	}
}
