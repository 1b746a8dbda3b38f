/*
 * Drives a four-wheel car each frame from keyboard axes on desktop, or from on-screen touch zones
 * and device tilt on Android and iPhone players. Update first derives engine sound, speed, drag
 * and speed-scaled tyre friction. It then picks a power level, resets the front wheels' torque and
 * brake, and applies the platform's controls. Last, it places each visible wheel model on its
 * collider by raycast. OnGUI only draws images over the screen zones that Update tests on touches,
 * so the two methods must keep the same coordinates. The static Accelerometer flag chooses tilt
 * steering and is set from CarSettings.
 */
using UnityEngine;

using System;
public class CarEngine : MonoBehaviour
{
	/// <summary>
	/// Power level, set each frame to 0 or 100; motor torque is KW * 3 / 10 in integer arithmetic,
	/// so 100 gives 30.
	/// </summary>
	public int KW;
	public float ActualSteerAngle;
	public float ActualRPM;
	public Vector3 CenterOfMass;
	public GameObject MBLW;
	public GameObject MBRW;
	public GameObject MFLW;
	public GameObject MFRW;
	public WheelCollider BLW;
	public WheelCollider BRW;
	public WheelCollider FLW;
	public WheelCollider FRW;
	public GameObject CarRearLight;
	public GameObject WheelSteer;
	public GameObject SlipPrefab;
	public Texture GUIRearUp;
	public Texture GUIRearDown;
	public Texture GUIAccelerate;
	public Texture GUIBrake;
	public Texture GUIArrowLeft;
	public Texture GUIArrowRight;
	public GUIStyle GUIStyle1;
	/// <summary>
	/// Front-left steer angle captured before this frame's input changes it, so it lags the wheels
	/// by one frame.
	/// </summary>
	[NonSerialized]public static float SteerValueWheel;
	public float Speed;
	/// <summary>
	/// While true, the touch accelerator drives forward; when false, it drives in reverse.
	/// </summary>
	bool Rear = true;
	[NonSerialized]public static bool Accelerometer;
	bool TouchControl;
	/// <summary>
	/// Last touch phase seen by the steering code; "Ended" lets the wheels keep recentring in later
	/// frames.
	/// </summary>
	string Touch0;
	/// <summary>
	/// Arrow-button steering angle, kept across frames and stepped 2.5 degrees per frame while a
	/// finger is held.
	/// </summary>
	float SteerTouchAngle;
	float SteerRotate;
	float LineX;
	/// <summary>
	/// Accumulated spin angles, in degrees, one per wheel model.
	/// </summary>
	float rValue;
	float rValueFR, rValueBL, rValueBR;
	/// <summary>
	/// Only y is used; Update copies it into the rigidbody's centre of mass every frame and leaves
	/// x and z to physics.
	/// </summary>
	public void  Start (){ CenterOfMass.y = - 1.5F;}
	public void  Update (){
		if( Input.GetKeyDown( "s" ) )CarRearLight.renderer.sharedMaterials[5].SetColor( "_Paint_tone", Color.red );
		if( Input.GetKeyUp( "s" ) )CarRearLight.renderer.sharedMaterials[5].SetColor( "_Paint_tone", Color.grey );
		// Average front-wheel rpm times 10; e.g. 300 and 310 rpm give 3050.
		ActualRPM = ( FLW.rpm + FRW.rpm ) / 2 * 10;
		RaycastHit hit;
		// Volume falls as rpm rises: 4500 gives 0.5 and 9000 gives 0.
		audio.volume =(Mathf.Abs( 4500 / ActualRPM ) - .5F );
		audio.pitch =(Mathf.Abs( ActualRPM / 4500 ) + 1); 
		// Pitch saws back by 0.5 past 1.5; e.g. 3000 gives 1.667, then 1.167.
		if( audio.pitch > 1.5F )audio.pitch = audio.pitch - .5F;
		// Scaled speed: 10 m/s gives 40. The thresholds 15, 20, 65 and 130 below use this scale.
		Speed = rigidbody.velocity.magnitude * 4;
		// centerOfMass returns a struct copy, so it is edited and assigned back.
		Vector3 rigidbodyCenterOfMass = rigidbody.centerOfMass;
		rigidbodyCenterOfMass.y = CenterOfMass.y;
		rigidbody.centerOfMass = rigidbodyCenterOfMass;
		// Drag grows with speed: 50 m/s gives 0.2.
		rigidbody.drag = rigidbody.velocity.magnitude/250;
		// Grip is lowered as speed rises; e.g. mass 1000 at Speed 30 gives a sideways extremum of
		// 500 and a forward extremum of 53333. Below 15 the curves keep their last values. Each
		// curve is a struct, so it is copied, changed and reassigned.
		if( Speed >= 15 ){
			WheelFrictionCurve blSideWays = BLW.sidewaysFriction;
			blSideWays.extremumValue = rigidbody.mass * 15 / Speed;
			BLW.sidewaysFriction = blSideWays;
			WheelFrictionCurve brSideWays = BRW.sidewaysFriction;
			brSideWays.extremumValue = rigidbody.mass * 15 / Speed;
			BRW.sidewaysFriction = brSideWays;
			WheelFrictionCurve flSideWays = FLW.sidewaysFriction;
			flSideWays.extremumValue = rigidbody.mass * 15 / Speed;
			FLW.sidewaysFriction = flSideWays;
			WheelFrictionCurve frSideWays = FRW.sidewaysFriction;
			frSideWays.extremumValue = rigidbody.mass * 15 / Speed;
			FRW.sidewaysFriction = frSideWays;
			WheelFrictionCurve blForw = BLW.forwardFriction;
			blForw.extremumValue = rigidbody.mass * 1600 / Speed;
			BLW.forwardFriction = blForw;
			WheelFrictionCurve brForw = BRW.forwardFriction;
			brForw.extremumValue = rigidbody.mass * 1600 / Speed;
			BRW.forwardFriction = brForw;
			WheelFrictionCurve flForw = FLW.forwardFriction;
			flForw.extremumValue = rigidbody.mass * 1600 / Speed;
			FLW.forwardFriction = flForw;
			WheelFrictionCurve frForw = FRW.forwardFriction;
			frForw.extremumValue = rigidbody.mass * 1600 / Speed;
			FRW.forwardFriction = frForw;
			
		}
		// With the front wheels turning forward, power is cut from Speed 130; otherwise, including
		// reverse, it is cut from Speed 20.
		if( ActualRPM > 0 ){
			if( Speed >= 130 )KW = 0;
			else 
				if( Speed <= 130 )KW = 100;
			
		}else
			if( Speed >= 20 )KW = 0;
		else 
			if( Speed <= 20 )KW = 100;
			
		// Reset every frame, so torque only applies while an input sets it this frame; the brake
		// of 7 acts as light drag unless the touch brake overrides it.
		FLW.motorTorque = ( 0 );
		FRW.motorTorque = ( 0 );
		FLW.brakeTorque = ( 7 );
		FRW.brakeTorque = ( 7 );
		
		SteerValueWheel = FLW.steerAngle;
		// Steering limit shrinks with speed: 10 m/s gives 35 - 13 = 22, and 20 m/s gives 9.4. At
		// exactly 65 neither line runs and the last limit stays.
		if( Speed < 65 )ActualSteerAngle = ( 35 + rigidbody.velocity.magnitude * ( - 1.3F ) );
		if( Speed > 65 )ActualSteerAngle = ( 22 + rigidbody.velocity.magnitude * ( - .63F ) );
		
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
		{
			if( ! CameraChanger.CameraCheck && Accelerometer ){
				// The steering wheel model turns -2.5 times the front-wheel angle from the
				// previous frame; e.g. 10 degrees gives -25 on x.
				Vector3 wheelSteerAngles = WheelSteer.transform.localEulerAngles;
				wheelSteerAngles.x = FLW.steerAngle * (-2.5F);
				WheelSteer.transform.localEulerAngles = wheelSteerAngles;
			}
			
			if( Accelerometer )
			{
				// Tilt steering: with a limit of 30 and acceleration.x of 0.5, the angle is 15 *
				// 0.9 = 13.5.
				FLW.steerAngle = ( ActualSteerAngle / 2 * (Input.acceleration.x * ( 1.8F )  ));
				FRW.steerAngle = ( ActualSteerAngle / 2 * (Input.acceleration.x * ( 1.8F )  ));
			}
		}else{
			if( Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && ! CameraChanger.CameraCheck )
			{
				Vector3 wheelSteerAngles = WheelSteer.transform.localEulerAngles;
				wheelSteerAngles.x = FLW.steerAngle * (-2.5F);
				WheelSteer.transform.localEulerAngles = wheelSteerAngles;
			}
		}
		
		
		if(  Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer )
		{
			// TouchControl is only set in the mobile branch, so on desktop this keyboard path runs
			// each frame.
			if( ! TouchControl ){
				FLW.steerAngle = ActualSteerAngle * Input.GetAxis( "Horizontal" );
				FRW.steerAngle = ActualSteerAngle * Input.GetAxis( "Horizontal" );
				FLW.motorTorque = KW * 3 / 10 * Input.GetAxis( "Vertical" );
				FRW.motorTorque = KW * 3 / 10 * Input.GetAxis( "Vertical" );
			}
		}else
			if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ){
			// This also makes OnGUI draw the touch buttons.
			TouchControl = true;
			int touchIndex = 0;
			
			
			// Touches run in order, so a later touch can overwrite the angle or torque an earlier
			// one set.
			while( touchIndex < Input.touchCount ){
				if( ! Accelerometer )if( CameraChanger.CameraCheck ) {
					// Screen.height - (Screen.height - 150) reduces to 150, measured up from the
					// bottom in touch coordinates. The two steering zones are x 20..170 (left) and
					// x 200..320 (right), with y 30..150, under the arrow images.
					if(( Input.GetTouch(touchIndex).position.x > 20 && 
						Input.GetTouch(touchIndex).position.x < 170 && 
						Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 150) &&
						Input.GetTouch(touchIndex).position.y > Screen.height - ( Screen.height - 30) ) ||
						
						
						( Input.GetTouch(touchIndex).position.x > 200 && 
						Input.GetTouch(touchIndex).position.x < 320 && 
						Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 150) && 
						Input.GetTouch(touchIndex).position.y > Screen.height - ( Screen.height - 30) ) ){
						
						if( Input.GetTouch(touchIndex).position.x > 20 )
							if( Input.GetTouch(touchIndex).position.x < 170 )
							if( Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 150 ) )
							if( Input.GetTouch(touchIndex).position.y > Screen.height - ( Screen.height - 30) ){
							if( Input.GetTouch(touchIndex).phase == TouchPhase.Stationary ){
								Touch0 = "Stationary";
								// Held still in the left zone, the angle steps toward the negative
								// limit; from 0, four frames give -10.
								if( SteerTouchAngle > - ActualSteerAngle )SteerTouchAngle-=(2.5F);
								FLW.steerAngle = SteerTouchAngle;
								FRW.steerAngle = SteerTouchAngle;
							}
							
							// Lifting a finger inside a zone centres the wheels at once.
							if( Input.GetTouch(touchIndex).phase == TouchPhase.Ended ){
								Touch0 = "Ended";
								SteerTouchAngle = 0;
								FLW.steerAngle = ( 0 );
								FRW.steerAngle = ( 0 );
							}
						}
						if( Input.GetTouch(touchIndex).position.x > 200 )
							if( Input.GetTouch(touchIndex).position.x < 320 )
							if( Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 150 ) )
							if( Input.GetTouch(touchIndex).position.y > Screen.height - ( Screen.height - 30) ){
							if( Input.GetTouch(touchIndex).phase == TouchPhase.Stationary ){
								Touch0 = "Stationary";
								if( SteerTouchAngle < ActualSteerAngle )SteerTouchAngle+=(2.5F);
								FLW.steerAngle = SteerTouchAngle;
								FRW.steerAngle = SteerTouchAngle;
							}
							if( Input.GetTouch(touchIndex).phase == TouchPhase.Ended ){
								Touch0 = "Ended";
								SteerTouchAngle = 0;
								FLW.steerAngle = ( 0 );
								FRW.steerAngle = ( 0 );
							}
						}
					}
					
					
					else if( Touch0 == "Ended" || Input.GetTouch(touchIndex).phase == TouchPhase.Ended ) {
						// A steering touch that slid off its zone ends out here, and the wheels then
						// return to the centre, 4 degrees a frame, stopping at 0.
						Touch0 = "Ended";
						if( SteerTouchAngle > 0 )
						{
							SteerTouchAngle-=Mathf.Min( 4.0F, SteerTouchAngle );
							FLW.steerAngle = SteerTouchAngle;
							FRW.steerAngle = SteerTouchAngle;
						}
						if( SteerTouchAngle < 0 )
						{
							SteerTouchAngle+=Mathf.Min( 4.0F, -SteerTouchAngle );
							FLW.steerAngle = SteerTouchAngle;
							FRW.steerAngle = SteerTouchAngle;
						}
					}
				}else{
					// Drag steering over the steering wheel image; e.g. at 1280x720 the zone spans
					// x 240..808 and y 0..200.
					if( ! CameraChanger.CameraCheck )if( Screen.width < 9999 ) 
						if( Input.GetTouch(touchIndex).position.x > Screen.width / 2 - ( 100 + Screen.height / 2.4F) )
					if( Input.GetTouch(touchIndex).position.x < Screen.width / 2 -(-50 + Screen.height / 2.4F) + (130+ Screen.height / 2.5F))
					if( Input.GetTouch(touchIndex).position.y >0 )
					if( Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 200 ) ){
						// At 1280x720 this is (x - 580) / 2, so its sign says which half of the
						// wheel is touched. At exactly 0 the last SteerRotate stays.
						LineX = -( Screen.width / 2 - (-115 + Screen.height / 2.4F) - Input.GetTouch(touchIndex).position.x + 125 ) / 2 ;
						// Higher touches turn the wheel less; a right-half touch at y 100 gives
						// -37, and the front wheels get 37 / 4.5, about 8.2 degrees.
						if( LineX > 0 )SteerRotate =  -77 + Input.GetTouch(touchIndex).position.y  / 2.5F;
						if( LineX < 0 )SteerRotate = 77 - Input.GetTouch(touchIndex).position.y  / 2.5F;
						Vector3 wheelSteerAngles = WheelSteer.transform.localEulerAngles;
						wheelSteerAngles.x = SteerRotate;
						WheelSteer.transform.localEulerAngles = wheelSteerAngles;
						
						FLW.steerAngle = -SteerRotate / 4.5F;
						FRW.steerAngle = -SteerRotate / 4.5F;
					}
				}
				
				
				// Accelerator zone: x from width - 150, y 50..150. Torque is +30 while Rear is
				// true, or -(300) / 10 = -30 when false, with material 4 greyed or whitened to
				// match.
				if( Input.GetTouch(touchIndex).position.x > Screen.width - 150 )
					if( Input.GetTouch(touchIndex).position.x < Screen.width )
					if( Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 150 ) )
					if( Input.GetTouch(touchIndex).position.y > Screen.height - ( Screen.height - 50 ) ){
					if( Rear ){
						
						
						CarRearLight.renderer.sharedMaterials[4].color = Color.grey;
						FLW.motorTorque = KW * 3 / 10;
						FRW.motorTorque = KW * 3 / 10;
					}
					if( ! Rear ){
						
						CarRearLight.renderer.sharedMaterials[4].color = Color.white;
						FLW.motorTorque =- ( KW * 3 ) / 10;
						FRW.motorTorque =- ( KW * 3 ) / 10;
					}
				}
				
				
				// Brake zone above it, y 150..300. Only a still finger brakes, with 30; lifting
				// sets 0 for that frame, and the next frame restores 7.
				if( Input.GetTouch(touchIndex).position.x > Screen.width - 150 )
					if( Input.GetTouch(touchIndex).position.x < Screen.width )
					if( Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 300 ) )
					if( Input.GetTouch(touchIndex).position.y > Screen.height - ( Screen.height - 150 ) ){
					if( Input.GetTouch(touchIndex).phase == TouchPhase.Stationary ){
						
						CarRearLight.renderer.sharedMaterials[5].SetColor( "_Paint_tone", Color.red );
						FLW.brakeTorque = 30;
						FRW.brakeTorque = 30;
					}
					
					if( Input.GetTouch(touchIndex).phase == TouchPhase.Ended )
					{
						
						CarRearLight.renderer.sharedMaterials[5].SetColor( "_Paint_tone", Color.grey );
						FLW.brakeTorque = 0;
						FRW.brakeTorque = 0;
					}
				}
				// Direction toggle at x W/2+160..W/2+260; it flips only on Began, so a held finger
				// toggles once.
				if( Rear ){
					
					if( Input.GetTouch(touchIndex).position.x > Screen.width / 2 + 160 )
						if( Input.GetTouch(touchIndex).position.x < Screen.width / 2 + 260 )
						if( Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 150 ) )
						if( Input.GetTouch(touchIndex).position.y > Screen.height - ( Screen.height - 30 ) )
						if( Input.GetTouch(touchIndex).phase == TouchPhase.Began )Rear = false;
				}else
					if( Input.GetTouch(touchIndex).position.x > Screen.width / 2 + 160 )
					if( Input.GetTouch(touchIndex).position.x < Screen.width / 2 + 260 )
					if( Input.GetTouch(touchIndex).position.y < Screen.height - ( Screen.height - 150 ) )
					if( Input.GetTouch(touchIndex).position.y > Screen.height - ( Screen.height - 30 ) )
					if( Input.GetTouch(touchIndex).phase == TouchPhase.Began )Rear = true;
				touchIndex++;
			}
		}
		
		
		
		// Raycast down from the collider centre over suspension plus radius; on a hit the model
		// sits one radius above the ground, otherwise at full suspension extension.
		Vector3 FLWCenterPos = FLW.transform.TransformPoint( FLW.center );
		
		
		// Each wheel model has its own spin angle, advanced by its own wheel's rpm.
		MFLW.transform.rotation = ( FLW.transform.rotation * Quaternion.Euler( rValue, FLW.steerAngle, ( 0 ) ) );
		// rpm * 6 is degrees per second (360 / 60); e.g. 100 rpm spins the model 600 degrees a
		// second.
		rValue =( rValue + FLW.rpm * 6 * Time.deltaTime );
		if( Physics.Raycast( FLWCenterPos,- FLW.transform.up,out hit, FLW.suspensionDistance + FLW.radius ) )MFLW.transform.position = ( hit.point + FLW.transform.up * FLW.radius );
		
		else MFLW.transform.position = ( FLWCenterPos - FLW.transform.up * FLW.suspensionDistance );	
		Vector3 FRWCenterPos = FRW.transform.TransformPoint( FRW.center );
		
		
		MFRW.transform.rotation = ( FRW.transform.rotation * Quaternion.Euler( rValueFR, FRW.steerAngle, ( 0 ) ) );
		rValueFR =( rValueFR + FRW.rpm * 6 * Time.deltaTime );
		if( Physics.Raycast( FRWCenterPos,- FRW.transform.up,out hit, FRW.suspensionDistance + FRW.radius ) )MFRW.transform.position = ( hit.point + FRW.transform.up * FRW.radius );
		
		else MFRW.transform.position = ( FRWCenterPos - FRW.transform.up * FRW.suspensionDistance );	
		Vector3 BLWCenterPos = BLW.transform.TransformPoint( BLW.center );
		
		
		MBLW.transform.rotation = ( BLW.transform.rotation * Quaternion.Euler( rValueBL, BLW.steerAngle, ( 0 ) ) );
		rValueBL =( rValueBL + BLW.rpm * 6 * Time.deltaTime );
		if( Physics.Raycast( BLWCenterPos,- BLW.transform.up,out hit, BLW.suspensionDistance + BLW.radius ) )MBLW.transform.position = ( hit.point + BLW.transform.up * BLW.radius );
		
		else MBLW.transform.position = ( BLWCenterPos - BLW.transform.up * BLW.suspensionDistance );
		
		WheelHit hitBL;
		
		// While a rear wheel slides sideways past 1 and SlipPrefab is set, a new instance is
		// spawned at the contact point every frame.
		BLW.GetGroundHit( out hitBL );
		if( Mathf.Abs( hitBL.sidewaysSlip ) > 1 && SlipPrefab )Instantiate( SlipPrefab, hitBL.point, Quaternion.identity );
		Vector3 BRWCenterPos = BRW.transform.TransformPoint( BRW.center );
		
		
		MBRW.transform.rotation = ( BRW.transform.rotation * Quaternion.Euler( rValueBR, BRW.steerAngle, ( 0 ) ) );
		rValueBR =( rValueBR + BRW.rpm * 6 * Time.deltaTime );
		if( Physics.Raycast( BRWCenterPos,- BRW.transform.up,out hit, BRW.suspensionDistance + BRW.radius ) )MBRW.transform.position = ( hit.point + BRW.transform.up * BRW.radius );
		
		else MBRW.transform.position = ( BRWCenterPos - BRW.transform.up * BRW.suspensionDistance );
		
		
		
		
		
		
		
		WheelHit hitBR;
		
		BRW.GetGroundHit( out hitBR );
		if( Mathf.Abs( hitBR.sidewaysSlip ) > 1 && SlipPrefab )Instantiate( SlipPrefab, hitBR.point, Quaternion.identity );
	}
	/// <summary>
	/// GUI.Button results are ignored; presses come from the touch checks in Update. GUI y runs
	/// top-down, so y = height - 140 with height 100 spans 40..140 from the bottom, near the
	/// accelerator's touch zone.
	/// </summary>
	public void  OnGUI (){
		if( TouchControl ){
			if( CameraChanger.CameraCheck )if( ! Accelerometer ){
				GUI.Button( new Rect( 60 ,Screen.height - 140 , 100, 100 ),GUIArrowLeft,GUIStyle1 );
				GUI.Button( new Rect( 190 ,Screen.height - 140 , 100, 100 ),GUIArrowRight,GUIStyle1 );
			}
			
			GUI.Button( new Rect( Screen.width - 150, Screen.height - 140, 100, 100), GUIAccelerate, GUIStyle1 );
			GUI.Button( new Rect( Screen.width - 150, Screen.height - 290, 100, 100), GUIBrake, GUIStyle1 );
			// The image shows the current Rear state over its touch toggle zone.
			if( Rear )GUI.Button( new Rect( Screen.width / 2 + 170, Screen.height - 130, 85, 100), GUIRearUp, GUIStyle1 );
			else GUI.Button( new Rect( Screen.width / 2 + 170, Screen.height - 130, 85, 100), GUIRearDown, GUIStyle1 );
		}
	}
}
