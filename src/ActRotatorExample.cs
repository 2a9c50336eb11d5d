/*
 * Spins this object around all three axes each frame, scaled by frame time.
 */
using System;

using UnityEngine;

public class ActRotatorExample : MonoBehaviour
{
    [Range(1f, 100f)]
    public float speed = 5f;

    void Update()
    {
        transform.Rotate(speed * Time.deltaTime, speed * Time.deltaTime, speed * Time.deltaTime);
    }
}
