using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollow : MonoBehaviour {
 
 public Transform target;
 
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    
    public void LateUpdate () {
        if (!target)
            return;
    
        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        // The target height is a fixed height above the target.
        float wantedHeight = target.position.y + height;
        
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        
        // Damp the height
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
    
        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
        
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Only the yaw is damped. The camera stays exactly `distance` behind along that yaw on the
        // x-z plane.
        transform.position -= currentRotation * Vector3.forward * distance;
    
        // Set the height of the camera
        Vector3 cameraPosition = transform.position;
        // Height is damped separately, so it lags behind vertical moves.
        cameraPosition.y = currentHeight;
        transform.position = cameraPosition;
    
        // Always look at the target
        transform.LookAt (target);
    }
}
