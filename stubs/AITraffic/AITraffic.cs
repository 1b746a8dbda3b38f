// Plain stand-in for the AI-traffic asset's components: fields the host sets, no driving of their own.
using UnityEngine;

public class AICarEngine : MonoBehaviour
{
    public float speed;
}

public class AIAreaSensor : MonoBehaviour
{
    public int amountOfObstacles;
    public bool RearObjDetected, LeftObjDetected, RightObjDetected;
}

public class StreetLights : MonoBehaviour
{
    public string lightStatus = "green";
}

public class SmartAICar : MonoBehaviour { }
