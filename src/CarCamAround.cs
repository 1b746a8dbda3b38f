/*
 * Moves the camera in a circle around the target at 30 degrees per second, 5 units out, easing its
 * height toward 1.25. It points the camera at the ground spot under the target each frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CarCamAround : MonoBehaviour {
 
 public Transform target;
 
    float distance = 5.0f;
    float heightDamping = 2.0f;
    float rotationDamping = 3.0f;
    
    Vector3 lastPos = Vector3.zero;
    Vector3 currentVelocity = Vector3.zero;
    float wantedRotationAngle;
    public float rot;
    
    void LateUpdate () {
        if (!target)
            return;
    
        // Calc target velocity
        Vector3 currentVel = (target.position - lastPos)/Time.deltaTime;
        currentVel.y = 0;
        lastPos = target.position;
    
        // Calculate the current rotation angles
        rot += Time.deltaTime;
        // The angle drops 30 degrees per second from -45; once rot reaches 2 the angle is -105.
        wantedRotationAngle = -45 - (rot * 30);
        float wantedHeight = 1.25f;
        
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        
        currentRotationAngle = wantedRotationAngle;
        
        // Damp the height
     currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
    
    // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
        Vector3 headPosition = target.position;
        // This steps 5 units back along the rotated forward; at angle 0 it lands 5 units down -z
        // from the target.
        headPosition -= currentRotation * Vector3.forward * distance;
     headPosition.y = currentHeight;
     
     // The camera closes 10 times deltaTime of the gap each frame, about a sixth of it at 60 fps.
     transform.position = Vector3.Lerp (transform.position, headPosition, Time.deltaTime * 10);
    
        // Always look at the target
        Vector3 headLook = target.position;
        // Zeroing y aims at the ground under the target rather than at the target itself.
        headLook.y = 0;
        transform.LookAt (headLook);
    }
}
