/*
 * Follows target from a fixed distance, easing only the yaw toward the target's yaw over about
 * smooth seconds while xAngle and zAngle stay fixed, then looks at the target.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraStandart : MonoBehaviour
{
	public Transform target;

	public float smooth;

	public float distance;

	public float xAngle;

	private float yVelocity;

	public float zAngle;

	public CameraStandart()
	{
		smooth = 0.3f;
		distance = 5f;
	}

	public virtual void Update()
	{
		float y = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
		Vector3 position = target.position;
		position += Quaternion.Euler(xAngle, y, zAngle) * new Vector3(0, 0, -distance);
		transform.position = position;
		transform.LookAt(target);
	}
}
