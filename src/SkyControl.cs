/*
 * Each frame, adds 0.7 per second to the skybox material's _Rotation and wraps the value into
 * 0–360.
 */
using UnityEngine;

public class SkyControl : MonoBehaviour
{
    public Skybox skybox;
    public float rot = 0;

    public void Update()
    {
        rot += 0.7f * Time.deltaTime;
        rot %= 360;
        skybox.material.SetFloat("_Rotation", rot);
    }
}
