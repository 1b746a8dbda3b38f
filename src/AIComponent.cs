/*
 * Each frame, reads one engine and three sensors and turns their readings into an obstacle count,
 * a brake value, a stopped flag and a string command, all kept as public fields. The central front
 * sensor drives most decisions, the safety front sensor only adds to braking, and the area sensor
 * supplies the side and rear flags. The main collider's tag switches between "dontAvoidMe" and
 * "AvoidMe", and a red-light hit or a "dontAvoidMe" car ahead copies that tag onto this car.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AIComponent : MonoBehaviour
{
    public GameObject AICarEngineLocalization;
    public bool CarStopped;
    public GameObject MainCarCollider;
    /// <summary>
    /// Area sensor count plus one for a real object ahead of the central front sensor; a detected
    /// light leaves the previous value in place.
    /// </summary>
    public int DetectedObstacles;
    public bool RearObjDetected;
    public bool RightObjDetected;
    public bool LeftObjDetected;
    public float ValueFromFrontSensor;
    public GameObject areaSensorObj;
    public GameObject frontSensorCObj;
    public GameObject frontSensorSObj;
    public float convertDisToBrake;
    /// <summary>
    /// Sum of a base of 2, engine speed divided by 100, the distance term and the safety term; it
    /// is only computed here.
    /// </summary>
    public float brakeTorqueCheck;
    public float brakeSecurity;
    /// <summary>
    /// Starts as "navigateToPoints" and is rewritten by the chain at the end of Update.
    /// </summary>
    public string commandToCar;
    
    public virtual void Start()
    {
        commandToCar = "navigateToPoints";
    }
    
    public virtual void Update()
    {
        AICarEngine aiCarEngine = AICarEngineLocalization.GetComponent<AICarEngine>();
        AIAreaSensor aiAreaSensor = areaSensorObj.GetComponent<AIAreaSensor>();
        AIFrontSensor aiFrontSensorC = frontSensorCObj.GetComponent<AIFrontSensor>();
        AIFrontSensor aiFrontSensorS = frontSensorSObj.GetComponent<AIFrontSensor>();
        
        // "zero obstacles" is the sensors' marker for nothing detected, so only a non-light object
        // adds to the area sensor's count.
        if (aiFrontSensorC.DetectedObject != "zero obstacles")
        {
            if (aiFrontSensorC.DetectedObject != "lightDetectobj")
                DetectedObstacles = aiAreaSensor.amountOfObstacles + 1;
        }
        else if (aiFrontSensorC.DetectedObject == "zero obstacles")
            DetectedObstacles = aiAreaSensor.amountOfObstacles;
        
        // A coroutine is started on every frame without a light, so the "AvoidMe" tag lands three
        // seconds after such frames, replacing "dontAvoidMe".
        if (aiFrontSensorC.DetectedObject == "lightDetectobj")
            MainCarCollider.transform.tag = "dontAvoidMe";
        else if (aiFrontSensorC.DetectedObject != "lightDetectobj")
            StartCoroutine(AvoidMe());
        
        // A car ahead tagged "dontAvoidMe" passes that tag to this car, so a queue behind a red
        // light shares it.
        if (aiFrontSensorC.DetectedObj != null)
        {
            if (aiFrontSensorC.DetectedObj.transform.tag == "dontAvoidMe")
                MainCarCollider.transform.tag = "dontAvoidMe";
            else if (aiFrontSensorC.DetectedObj.transform.tag != "dontAvoidMe" && aiFrontSensorC.DetectedObject != "lightDetectobj")
                StartCoroutine(AvoidMe());
        }
        
        RearObjDetected = aiAreaSensor.RearObjDetected;
        LeftObjDetected = aiAreaSensor.LeftObjDetected;
        RightObjDetected = aiAreaSensor.RightObjDetected;
        ValueFromFrontSensor = aiFrontSensorC.distanceToObstacle;
        
        // Closer obstacles give larger values: at distance 20 this is 70 - 20 = 50.
        if (aiFrontSensorC.DetectedObject != "zero obstacles")
            convertDisToBrake = 70 - aiFrontSensorC.distanceToObstacle;
        else if (aiFrontSensorC.DetectedObject == "zero obstacles")
            convertDisToBrake = 0;
        
        // Any hit on the safety sensor adds a flat 100.
        if (aiFrontSensorS.DetectedObject != "zero obstacles")
            brakeSecurity = 100;
        else if (aiFrontSensorS.DetectedObject == "zero obstacles")
            brakeSecurity = 0;
        
        // With speed 200, distance 20 and the safety sensor hit: 2 + 2 + 50 + 100 = 154.
        brakeTorqueCheck = 2 + aiCarEngine.speed / 100 + convertDisToBrake + brakeSecurity;
        
        // Speeds strictly between -2 and 2 count as stopped; at exactly 2 or -2 neither branch
        // matches and the previous value stays.
        if (!(aiCarEngine.speed >= 2) && !(aiCarEngine.speed <= -2))
            CarStopped = true;
        else if (aiCarEngine.speed > 2 || !(aiCarEngine.speed >= -2))
            CarStopped = false;
        
        if (aiFrontSensorC.DetectedObj != null)
        {
            if (aiFrontSensorC.DetectedObj.transform.tag != "dontAvoidMe")
            {
                if (DetectedObstacles > 0 && aiFrontSensorC.DetectedObject != "zero obstacles")
                {
                    // These checks run in order and a later match overrides an earlier one, so
                    // rear plus left ends on "Right&Front" and all three blocked ends on "Wait";
                    // left and right blocked without rear matches none and keeps the last command.
                    if (!RearObjDetected && !LeftObjDetected && !RightObjDetected)
                        commandToCar = "Left&Front";
                    
                    if (RearObjDetected == true && !LeftObjDetected && !RightObjDetected)
                        commandToCar = "Right&Front";
                    
                    if (LeftObjDetected == true && !RightObjDetected)
                        commandToCar = "Right&Front";
                    
                    if (!LeftObjDetected && RightObjDetected == true)
                        commandToCar = "Left&Front";
                    
                    if (RearObjDetected == true && LeftObjDetected == true && RightObjDetected == true)
                        commandToCar = "Wait";
                }
                else if (DetectedObstacles < 1 || aiFrontSensorC.DetectedObject == "zero obstacles")
                    commandToCar = "navigateToPoints";
            }
            else if (aiFrontSensorC.DetectedObj.transform.tag == "dontAvoidMe")
                commandToCar = "navigateToPoints";
        }
        else if (aiFrontSensorC.DetectedObj == null)
            commandToCar = "navigateToPoints";
    }
    
    /// <summary>
    /// The delay lets the "dontAvoidMe" tag persist for three seconds after the light stops being
    /// detected.
    /// </summary>
    public virtual IEnumerator AvoidMe()
    {
        yield return new WaitForSeconds(3F);
        MainCarCollider.transform.tag = "AvoidMe";
    }
}
