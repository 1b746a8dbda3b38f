/*
 * Maps touches on this control to pedal input on the scene's AxisCarController: CarPadeld 1 drives
 * Gas, -1 drives brake, and 0 leaves both alone.
 */
using UnityEngine;

public class CarGasORBreak : TouchClass {

	AxisCarController CarPadelControl;
	[Range(-1,1)]
	public int CarPadeld;

	private void Start()
	{
		// Caches the first AxisCarController found; every touch handler below dereferences it.
		CarPadelControl = FindObjectOfType<AxisCarController>();
	}


	public override void OnTouchBeganTouch()
	{
		if ( CarPadeld == 1)
		{
		CarPadelControl.Gas = 1;
		}
		else if (CarPadeld == -1)
		{
			CarPadelControl.brake = 1;
		}
		
	}
	public override void OnTouchStayed()
	{
		if ( CarPadeld == 1)
		{
		CarPadelControl.Gas = 1;
		}
		else if (CarPadeld == -1)
		{
			CarPadelControl.brake = 1;
		}
		
	}
	public override void OnTouchEnded()
	{
		if ( CarPadeld == 1)
		{
		CarPadelControl.Gas = 0;
		}
		else if (CarPadeld == -1)
		{
			CarPadelControl.brake = 0;
		}
	}
	/// <summary>
	/// Unlike OnTouchEnded, clears both pedals whatever CarPadeld is.
	/// </summary>
	public override void OnTouchEndedAnywhere()
	{
		CarPadelControl.brake = 0;
		CarPadelControl.Gas = 0;
	}
	
}
