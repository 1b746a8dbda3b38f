/*
 * Drives a two-wheeled vehicle each frame from keyboard input or, on iPhone and Android, from the
 * steer, throttle and brake values of a SteerControl on the same object. Tuning is read every
 * frame from a Bike_Values on that object as well, so both components must be present. Update
 * works out engine pitch, torque, brakes, speed, mass, drag, centre of mass, steering and body
 * collider height. It then places the visible wheel, handlebar and pedal objects to follow the
 * wheel colliders.
 */
using System;
using UnityEngine;

[Serializable]
public class Bike_Engine : MonoBehaviour
{
	public WheelCollider FW;

	public WheelCollider BW;

	public Vector3 CenterOfMass;

	public float currentSpeed;

	public float stabilityPoint;

	public float maxSteerAngle;

	public float steerAngle;

	public GameObject MFW;

	public GameObject MBW;

	public GameObject WheelSteer;

	public GameObject Pedals;

	public GameObject BodyCollider;

	private float MaxEngineRPM;

	private float MinEngineRPM;

	private float EngineRPM;

	private float rValue;

	private float rValueBW;

	private float speedCalculator;

	public Bike_Engine()
	{
		MaxEngineRPM = 3000f;
		MinEngineRPM = 1000f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Bike_Values bikeValues = gameObject.GetComponent<Bike_Values>();
		SteerControl steerControl = gameObject.GetComponent<SteerControl>();

		float steerControlSteerAngle = steerControl.steerAngle;
		string ThrottleInformation = steerControl.ThrottleInformation;
		string BrakeInformation = steerControl.BrakeInformation;
		float maxFrontSpeed = bikeValues.maxFrontSpeed;
		float maxRearSpeed = bikeValues.maxRearSpeed;
		float mass = bikeValues.mass;
		float steerProcentage = bikeValues.steerProcentage;
		float stabilityProcentage = bikeValues.stabilityProcentage;
		float brakeProcentage = bikeValues.brakeProcentage;
		float engineProcentage = bikeValues.engineProcentage;
		float speedCalculator = bikeValues.speedCalculator;
		// Four times the mean wheel rpm; its sign tells forward from reverse for the brake,
		// limiter and pedal checks below.
		EngineRPM = (((FW.rpm) + (BW.rpm)) / 2f) * 4f;
		// Pitch is 1 plus EngineRPM's share of MaxEngineRPM, capped at 2, so EngineRPM 1500 gives
		// 1.5.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1;

		if (!(audio.pitch <= 2f))
		{
			audio.pitch = 2f;
		}

		if (Input.GetKeyDown("q"))
		{
			CenterOfMass.z = -2.1f;
		}
		else if (Input.GetKeyUp("q"))
		{
			CenterOfMass.z = 0;
		}

		// The front brake and the forward shift of the centre of mass apply only above half of
		// maxFrontSpeed. Below that, the centre of mass is reset unless Q is held.
		if (!(currentSpeed <= maxFrontSpeed / 2))
		{
			if (Input.GetKey("s"))
			{
				FW.brakeTorque = brakeProcentage;

				if (!(EngineRPM <= 0))
				{
					CenterOfMass.z = 3.2f;
				}
			}
			else if (Input.GetKeyUp("s"))
			{
				FW.brakeTorque = 0;
				CenterOfMass.z = 0;
			}
		}
		else if (!(currentSpeed >= maxFrontSpeed / 2) && !Input.GetKey("q"))
		{
			CenterOfMass.z = 0;
		}

		if (Input.GetKeyDown(KeyCode.Space))
		{
			// Adds 6 units of velocity along the bike's own up axis, and only while at least one
			// wheel touches ground.
			if (FW.isGrounded || BW.isGrounded)
			{
				rigidbody.velocity = (rigidbody.velocity + transform.up * 6);
			}
		}

		if ((Application.platform != RuntimePlatform.IPhonePlayer) && (Application.platform != RuntimePlatform.Android))
		{
			// With engineProcentage 30 and full Vertical input, each wheel gets 12*30/10 = 36.
			FW.motorTorque = 12 * engineProcentage / 10 * Input.GetAxis("Vertical");
			BW.motorTorque = 12 * engineProcentage / 10 * Input.GetAxis("Vertical");
		}
		else if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
		{
			if (ThrottleInformation == "Accelerate")
			{
				FW.motorTorque = 10 * engineProcentage / 10 * 1.5f;
				BW.motorTorque = 10 * engineProcentage / 10 * 1.5f;
			}

			// Brake is checked last, so it wins when both states are set; with engineProcentage
			// 30, throttle alone gives 45 and brake gives -54.
			if ((ThrottleInformation != "Accelerate") && (BrakeInformation != "Brake"))
			{
				FW.motorTorque = 0;
				BW.motorTorque = 0;
			}


			if (BrakeInformation == "Brake")
			{
				FW.motorTorque = 12 * engineProcentage / 10 * -1.5f;
				BW.motorTorque = 12 * engineProcentage / 10 * -1.5f;
			}
		}

		// Speed is velocity times speedCalculator, so 20 reads as 30 with 1.5; the front-brake
		// check above still sees last frame's value.
		currentSpeed = rigidbody.velocity.magnitude * speedCalculator;

		// The limiter brakes the front wheel at 160 when going faster than maxFrontSpeed forward
		// or faster than maxRearSpeed in reverse, and below maxFrontSpeed releases it unless S
		// holds the brake.
		if ((!(currentSpeed <= maxFrontSpeed) && EngineRPM > 0) || (!(currentSpeed <= maxRearSpeed) && !(EngineRPM >= 0)))
		{
			FW.brakeTorque = 160f;
		}
		else if (!(currentSpeed >= maxFrontSpeed) && !Input.GetKey("s"))
		{
			FW.brakeTorque = 0;
		}

		rigidbody.centerOfMass = CenterOfMass;
		// Mass grows with speed: mass 600 at currentSpeed 20 gives 4200 + 700 = 4900.
		rigidbody.mass = mass * 7 + (currentSpeed) * 35;
		rigidbody.drag = rigidbody.velocity.magnitude / 250;

		RaycastHit hit;

		// For maxFrontSpeed 34 the limit is -(17/60 + 0.2), about -0.48. While the collider sits
		// above it, its height follows stabilityPoint; otherwise it is set to about 0.22.
		if (!(BodyCollider.transform.localPosition.y <= -(maxFrontSpeed * 0.5f / 60f + 0.2f)))
		{
			Vector3 localPosition = BodyCollider.transform.localPosition;
			// Uses the stabilityPoint left by the previous frame; with 0 and stabilityProcentage
			// 70 the height is 0.5 - 0.49 = 0.01.
			localPosition.y = stabilityPoint + 0.5f - stabilityProcentage * 0.7f / 100;
			BodyCollider.transform.localPosition = localPosition;

			// At exactly half of maxFrontSpeed neither branch runs, and stabilityPoint keeps its
			// value.
			if (!(currentSpeed >= maxFrontSpeed * 0.5f))
			{
				stabilityPoint = -(currentSpeed / 60);
			}
			else if (!(currentSpeed <= maxFrontSpeed * 0.5f))
			{
				stabilityPoint = -(maxFrontSpeed * 0.5f / 60f) + (-0.3f + (currentSpeed / 120f));
			}
		}
		else if (!(BodyCollider.transform.localPosition.y >= -(maxFrontSpeed * 0.5f / 60f + 0.2f)))
		{
			Vector3 localPosition = BodyCollider.transform.localPosition;
			localPosition.y = -(maxFrontSpeed * 0.5f / 60 - 0.5f);
			BodyCollider.transform.localPosition = localPosition;
		}

		// Steering narrows with speed: with maxFrontSpeed 34 and steerProcentage 40 it is 1 +
		// 21.25*0.8 = 18 at standstill and about 5.4 at currentSpeed 30.
		maxSteerAngle = 1f + (maxFrontSpeed / 1.6f - currentSpeed / 1.9f) * steerProcentage / 50;

		if ((Application.platform != RuntimePlatform.IPhonePlayer) && (Application.platform != RuntimePlatform.Android))
		{
			steerControlSteerAngle = maxSteerAngle * Input.GetAxis("Horizontal");
		}
		else if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android))
		{
			steerControlSteerAngle = maxSteerAngle * steerControl.steerAngle;
		}

		FW.steerAngle = steerControlSteerAngle;
		Vector3 wheelSteerAngles = WheelSteer.transform.localEulerAngles;
		// The handlebar turns 1.2 times the front collider's steer angle.
		wheelSteerAngles.y = steerControlSteerAngle * 1.2f;
		WheelSteer.transform.localEulerAngles = wheelSteerAngles;


		if (Input.GetKey("w") || !(EngineRPM <= 0))
		{
			Pedals.transform.Rotate(Vector3.right * -5 * currentSpeed / 10);
		}

		if (Input.GetKey("s") || !(EngineRPM >= 0))
		{
			Pedals.transform.Rotate(Vector3.right * 5 * currentSpeed / 10);
		}

		// Casts down from the collider centre over suspension plus radius. On a hit the mesh sits
		// one radius above the hit point; otherwise it sits at full suspension extension.
		Vector3 FW_onWheel = FW.transform.TransformPoint(FW.center);

		MFW.transform.rotation = FW.transform.rotation * Quaternion.Euler(rValue, FW.steerAngle, 0);
		// rValue accumulates the front wheel's spin in degrees, since rpm*6 equals degrees per
		// second; rValueBW does the same for the back wheel.
		rValue += FW.rpm * 6 * Time.deltaTime;

		if (Physics.Raycast(FW_onWheel, -FW.transform.up, out hit, FW.suspensionDistance + FW.radius))
		{
			MFW.transform.position = hit.point + FW.transform.up * FW.radius;
		}
		else
		{
			MFW.transform.position = FW_onWheel - FW.transform.up * FW.suspensionDistance;
		}

		Vector3 BW_onWheel = BW.transform.TransformPoint(BW.center);

		MBW.transform.rotation = BW.transform.rotation * Quaternion.Euler(rValueBW, BW.steerAngle, 0);
		rValueBW += BW.rpm * 6 * Time.deltaTime;

		if (Physics.Raycast(BW_onWheel, -BW.transform.up, out hit, BW.suspensionDistance + BW.radius))
		{
			MBW.transform.position = hit.point + BW.transform.up * BW.radius;
		}
		else
		{
			MBW.transform.position = BW_onWheel - BW.transform.up * BW.suspensionDistance;
		}
	}
}
