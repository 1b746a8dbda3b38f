/*
 * Adds speed per second to the material's _EnvTimer, or subtracts it when flipDirection is set.
 */
using UnityEngine;

[System.Serializable]
public class SetScrollSpeed : MonoBehaviour
{
    public bool flipDirection;
    public float speed;
    float timer;
    void  Update()
    {
        timer += !flipDirection ? Time.deltaTime * speed : Time.deltaTime * -speed;
        renderer.material.SetFloat("_EnvTimer", timer );
    }
}
