/*
 * Trigger sensor that records the last object entering it, tracks its flat distance from a hook
 * point and clears the record back to "zero obstacles" when the object is farther than 30, has
 * left beyond 10, or is a traffic light that is not red. The sensor named "FrontSensor-calculated"
 * also stretches its box collider with engine speed each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class AIFrontSensor : MonoBehaviour
{
    public GameObject AICarEngineLocalization;
    public Transform hookPoint;
    public GameObject DetectedTrafficLights;
    /// <summary>
    /// Name of the recorded object, or the marker "zero obstacles" when nothing is held.
    /// </summary>
    public string DetectedObject;
    public float distanceToObstacle;
    public GameObject DetectedObj;
    
    public virtual void OnDrawGizmos()
    {
        if (DetectedObj != null)
        {
            Gizmos.color = Color.white;
            Gizmos.DrawLine(AICarEngineLocalization.transform.position, DetectedObj.transform.position);
        }
    }
    
    public virtual void Start()
    {
        distanceToObstacle = 0;
        DetectedObject = "zero obstacles";
    }
    
    public virtual void Update()
    {
        AICarEngine aiCarEngine = AICarEngineLocalization.GetComponent<AICarEngine>();
        
        // At speed 100 the box becomes 2 long with its centre at -0.45 + 1 = 0.55, so the sensed
        // area grows forward with speed.
        if (gameObject.name == "FrontSensor-calculated")
        {
            BoxCollider frontSensorCalcColl = GetComponent<BoxCollider>();
            frontSensorCalcColl.size = new Vector3(aiCarEngine.speed / 50, 1, 1);
            frontSensorCalcColl.center = new Vector3(-0.45F + aiCarEngine.speed / 100, 0, 0);
        }
        
        if (DetectedObj != null)
        {
            // Height is ignored: hook at (0,0,0) and object at (3,5,4) give sqrt(9 + 16) = 5.
            distanceToObstacle = Mathf.Sqrt(Mathf.Pow(hookPoint.position.x - DetectedObj.transform.position.x, 2) + Mathf.Pow(hookPoint.position.z - DetectedObj.transform.position.z, 2));
            DetectedObject = DetectedObj.transform.name;
        }
        
        // A light only counts as an obstacle while red; any other status clears the detection.
        if (DetectedObject == "lightDetectobj")
        {
            StreetLights streetLights = DetectedTrafficLights.GetComponent<StreetLights>();
            
            if (streetLights.lightStatus != "red")
            {
                DetectedObj = null;
                distanceToObstacle = 0;
                DetectedObject = "zero obstacles";
            }
        }
        
        if (distanceToObstacle > 30)
        {
            DetectedObj = null;
            distanceToObstacle = 0;
            DetectedObject = "zero obstacles";
        }
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        DetectedObj = other.gameObject;
        DetectedObject = other.gameObject.transform.name;
        
        // The light is kept separately so its status can be read after DetectedObj is cleared or
        // replaced.
        if (DetectedObject == "lightDetectobj")
            DetectedTrafficLights = other.gameObject;
    }
    
    public virtual void OnTriggerStay(Collider other)
    {
        if (DetectedObject == "lightDetectobj")
        {
            StreetLights streetLights = DetectedTrafficLights.GetComponent<StreetLights>();
            
            if (streetLights.lightStatus != "red")
            {
                // Ignoring the collision stops this non-red light from re-triggering the sensor.
                Physics.IgnoreCollision(DetectedTrafficLights.collider, collider);
                DetectedObj = null;
                distanceToObstacle = 0;
                DetectedObject = "zero obstacles";
            }
        }
        
        // The test uses the recorded name rather than the name of other, so it applies while one
        // of these sensor colliders is the recorded object.
        if (DetectedObject == "FrontSensor-calculated" || DetectedObject == "FrontSensor-security" || DetectedObject == "AreaCollider")
            Physics.IgnoreCollision(other.collider, collider);
    }
    
    public virtual void OnTriggerExit(Collider other)
    {
        // Objects that leave within distance 10 stay recorded until Update drops them at over 30
        // or a light stops being red.
        if (distanceToObstacle > 10)
        {
            DetectedObj = null;
            distanceToObstacle = 0;
            DetectedObject = "zero obstacles";
        }
    }
}
