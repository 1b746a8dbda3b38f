using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class MotorBike_Scooter_Engine : MonoBehaviour {
	
	public WheelCollider FW;
	public WheelCollider BW;
	
	public Vector3 CenterOfMass;
	
	public float currentSpeed;
	public float stabilityPoint;
	
	private float MaxEngineRPM = 3000;
	private float MinEngineRPM = 1000;
	private float EngineRPM;
	
	private float rValue;
	private float rValueBW;
	
	public float maxSteerAngle;
	public float steerAngle;
	
	public GameObject MFW;
	public GameObject MBW;
	public GameObject WheelSteer;
	public GameObject FrontForks;
	public GameObject BodyCollider;
	public GameObject SlipPrefab;
	
	private float speedCalculator;
	
	void  Start (){
	
	}
	
	/// <summary>
	/// Every frame, reads the presets from MotorBike_Scooter_Values and the mobile inputs from
	/// SteerControl on the same object. Both components must be present, or the reads below throw.
	/// </summary>
	void  Update (){
	
		// bring in the name of the running script... when using specific car needed
	
		var MBSValues =gameObject.GetComponent<MotorBike_Scooter_Values>(); // the car sound script is named as "MotorBike_Scooter_Values"
		// bring in the name of the running script... when using specific car needed
	
		// XInput SteerControlScript
		var SteerControlScript = gameObject.GetComponent<SteerControl>();
	
		// Controls the steering with controller.
		var steerControlSteerAngle = SteerControlScript.steerAngle; // Controls the steering with controller.
	
		// Controls the throttle.
		var throttleDesc = SteerControlScript.ThrottleInformation;  // Controls the throttle... Don't change!
	
		// Controls the brake.
		var brakeDesc = SteerControlScript.BrakeInformation;  // Controls the brake... Don't change!
	
	
		// bring in the values from MotorBike_Scooter_Values.cs
		float MaxFrontSpeed = MBSValues.maxFrontSpeed; // bring the value
		float MaxRearSpeed = MBSValues.maxRearSpeed; // bring the value
		float mass = MBSValues.mass; // bring the value
		float SteerProcentage = MBSValues.steerProcentage; // bring the value
		float StabilityProcentage = MBSValues.stabilityProcentage; // bring the value
		float BrakeProcentage = MBSValues.brakeProcentage; // bring the value
		float EngineProcentage = MBSValues.engineProcentage; // bring the value
		var SpeedCalculator = MBSValues.speedCalculator;
		// bring in the values from MotorBike_Scooter_Values.cs
	
	
		//=============================================================================
		EngineRPM = ( FW.rpm + BW.rpm )/2 * 4;
		// Pitch is |EngineRPM / 3000| + 1, capped at 2, so it stays between 1 and 2. For example,
		// EngineRPM 1500 gives 1.5.
		audio.pitch = Mathf.Abs( EngineRPM / MaxEngineRPM )  + 1;
		if ( audio.pitch > 2.0f )
			audio.pitch = 2.0f;
		//=============================================================================
	
	// Set the center of gravity, when Q is pressed...
		if ( currentSpeed > MaxFrontSpeed / 3 )
		{
			// Only above a third of max front speed (about 21.7 for Normal, 65/3) does holding Q
			// move the center of mass back to z = -2.2.
			if (Input.GetKey("q"))
			{
				CenterOfMass.z = -2.2f;
			}
			else if (Input.GetKeyUp("q"))
			{
				CenterOfMass.z = 0;
			}
		}
		else if (currentSpeed < MaxFrontSpeed/3)
		{
			CenterOfMass.z = 0;
		}
		//==
		if ( currentSpeed > MaxFrontSpeed / 2)
		{
			// This block runs after the Q block. Below half of max front speed its else branch
			// resets z to 0 unless Q is held.
			if (Input.GetKey("s")) // Is brake being pressed!
			{
				// Brake torque is the raw brakeProcentage value (50 for Normal).
				FW.brakeTorque = BrakeProcentage;
				if ( EngineRPM > 0 )
					CenterOfMass.z = 2.2f;
			}
			else if (Input.GetKeyUp("s")) // is brake not pressed anymore?
			{
				FW.brakeTorque = 0;
				CenterOfMass.z = 0;
			}
		}
		else if (currentSpeed < MaxFrontSpeed/2 && !Input.GetKey("q"))
		{
			CenterOfMass.z = 0;
	 
		}
		//========
		// NORMAL PC CONTROL\\
		   if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
		{
		        // Torque is 12 * engineProcentage / 10 * axis. For Normal (50), this gives -60 to
		        // 60.
		        FW.motorTorque = 12 * EngineProcentage/10 * Input.GetAxis("Vertical");
				BW.motorTorque = 12 * EngineProcentage/10 * Input.GetAxis("Vertical");
		}
		//========
		// ANDROID CONTROL\\
		else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (throttleDesc == "Accelerate") // does this car has XInput Throttle?
			{
	   			// Full mobile throttle is 1.5 times full keyboard input, for example 90 for
	   			// Normal.
	   			FW.motorTorque = 12 * EngineProcentage/10 * 1.5f; // add the values
				BW.motorTorque = 12 * EngineProcentage/10 * 1.5f;
			}
			if ( throttleDesc != "Accelerate" && brakeDesc != "Brake") // is the car not accelerating or braking?
			{
				FW.motorTorque = 0; // add the values
				BW.motorTorque = 0;
			}
			// Checked last, so Brake wins when Accelerate is also reported.
			if (brakeDesc == "Brake") // Does this car has XInput Brake?
			{
	   			FW.motorTorque = 12 * EngineProcentage/10 * -1.5f; // add the values
				BW.motorTorque = 12 * EngineProcentage/10 * -1.5f;
			}
		}
		//========        
	
		// Speed calculator
		currentSpeed = rigidbody.velocity.magnitude * SpeedCalculator;
	   
	 // stop the speed
		if ( currentSpeed > MaxFrontSpeed && EngineRPM > 0 || currentSpeed > MaxRearSpeed && EngineRPM < 0 )
		{FW.brakeTorque = 160;} 
		else if ( currentSpeed < MaxFrontSpeed && !Input.GetKey("s") )
		{FW.brakeTorque = 0;}
		// stop the speed
	//==========================================================================================
	
		rigidbody.centerOfMass = CenterOfMass;
		// Mass grows with speed. For Normal at speed 20: 500 * 7 + 20 * 35 = 4200.
		rigidbody.mass = mass * 7 + currentSpeed * 35f;
		// At 25 m/s, drag is 0.1.
		rigidbody.drag = rigidbody.velocity.magnitude / 250f;
	
	// Extra Script for getting more stability...
	  if ( BodyCollider.transform.localPosition.y > -(MaxFrontSpeed * 0.5f /60 + 0.2f) )
	  {
	  	var bodyPosition = BodyCollider.transform.localPosition;
	 	// Uses the stabilityPoint left from the previous frame, because it is updated below. For
	 	// Normal (70), the offset is 0.5 - 0.49 = 0.01 plus stabilityPoint.
	 	bodyPosition.y = stabilityPoint + 0.5f - StabilityProcentage * 0.7f / 100;
	 	BodyCollider.transform.localPosition = bodyPosition;
	  
	    if (currentSpeed < MaxFrontSpeed * 0.5f)
	    {
	      // Speed 30 gives -0.5. At exactly half of max front speed neither branch runs, so the
	      // value stays as it was.
	      stabilityPoint = -(currentSpeed / 60);
	    }
	    else if (currentSpeed > MaxFrontSpeed * 0.5f)
	    {
	      // Normal at speed 40: -0.5417 + (-0.3 + 0.333) = about -0.508.
	      stabilityPoint = -(MaxFrontSpeed * 0.5f / 60) + (-0.3f + currentSpeed /120);
	    }
	  }
	  else if ( BodyCollider.transform.localPosition.y < -(MaxFrontSpeed * 0.5f /60 + 0.2f) )
	  {
	  	var lowPosition = BodyCollider.transform.localPosition;
	  	// When the collider has sunk past -(max * 0.5 / 60 + 0.2) (-0.742 for Normal), it is
	  	// lifted to -0.0417.
	  	lowPosition.y = -(MaxFrontSpeed * 0.5f/60 - 0.5f);
	  	BodyCollider.transform.localPosition = lowPosition;
	  }
		// Stop the Car Going under the Body Collider
	   
	  maxSteerAngle = 1 + (MaxFrontSpeed / 1.6f - currentSpeed / 1.9f) * SteerProcentage /50;
	 
	// =================================
	// the steering angle calculator...
	if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
	{
	// The whole of maxSteerAngle scales with the axis, so zero input steers 0 degrees. For Normal
	// at rest, full input gives -41.6 to 41.6 degrees, narrowing as speed rises.
	steerControlSteerAngle = maxSteerAngle * Input.GetAxis("Horizontal");
	}
	//========
	// ANDROID CONTROL\\
	else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
	{
	// Mobile uses the angle from SteerControl as the multiplier in place of the axis.
	steerControlSteerAngle = maxSteerAngle * steerControlSteerAngle; // add the values
	}
	//========   
	//=================================
	
	// Steer Handlebar base...
	// Required when the wheelCollider steer Angle is changed.
	FW.steerAngle = steerControlSteerAngle;
	
	//=====================================
	// Front Wheel rotate
	var FrontWheel = WheelSteer.transform.localEulerAngles;
		// The visible wheel turns 1.3 times the collider angle, while the forks use the raw angle.
	FrontWheel.y = steerControlSteerAngle * 1.3f;
	  WheelSteer.transform.localEulerAngles = FrontWheel;
	  
	//Front Fork rotate
	var FrontForkAngles = FrontForks.transform.localEulerAngles;
	FrontForkAngles.y = steerControlSteerAngle;
	  FrontForks.transform.localEulerAngles = FrontForkAngles;
	  
	//=====================================
	
		// the wheel rotation top of the collision
		RaycastHit hit;
	    var pos = FW.transform.TransformPoint(FW.center);
	    MFW.transform.rotation 	= FW.transform.rotation * Quaternion.Euler(rValue, FW.steerAngle, 0);
	    // rpm * 360 / 60 degrees per second. For example, 100 rpm spins 600 degrees per second.
	    rValue += FW.rpm * 6 * Time.deltaTime;
	   
	    // A hit places the wheel center one radius above the contact point. A miss hangs it at
	    // full suspension drop.
	    if (Physics.Raycast(pos, -FW.transform.up, out hit, (FW.suspensionDistance + FW.radius)))
	        MFW.transform.position = hit.point + (FW.transform.up * FW.radius);
	    else
	       	MFW.transform.position = pos - (FW.transform.up * FW.suspensionDistance);
	   
	    //========================================================    	
	  
	    var pos2 = BW.transform.TransformPoint(BW.center);    
	    MBW.transform.rotation = BW.transform.rotation * Quaternion.Euler(rValueBW, BW.steerAngle, 0);
	    rValueBW += BW.rpm * 6 * Time.deltaTime;
	    
	    if (Physics.Raycast(pos2, -BW.transform.up, out hit, (BW.suspensionDistance + BW.radius))) 
	        MBW.transform.position = hit.point + (BW.transform.up * BW.radius);
	    else
	        MBW.transform.position = pos2 - (BW.transform.up * BW.suspensionDistance);
	     
	    //////////////////////
	    /// HEAVY DRIFT CODE 
	    //////////////////////
	     WheelHit rwh;
	       // While sideways slip exceeds 2, a new SlipPrefab is spawned at the contact point every
	       // frame. If no prefab is set, nothing is spawned.
	       BW.GetGroundHit(out rwh);
	       
	       // Heavy drift... Only when SlipPrefab is added in the editor
	       if ( Mathf.Abs(rwh.sidewaysSlip) > 2.0f && SlipPrefab) // When the car starts the slip...
	       		Instantiate( SlipPrefab, rwh.point, Quaternion.identity ); // You can manipulate it... Add fire, dust, smoke... etc
	}
}
