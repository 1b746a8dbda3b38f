/*
 * Spins the object by speed degrees per second after a random starting turn.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour
{
    public Vector3 speed;

    void Start()
    {
        transform.Rotate( speed * Random.Range(0, 1.0f) );
    }

    void Update () {	
		transform.Rotate( speed * Time.deltaTime );	
	}
}
