/*
 * Spins its object two degrees about its local Y axis every physics step, regardless of frame
 * rate.
 */
using System;
using UnityEngine;

[Serializable]
public class rotate : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        transform.Rotate(0, 2, 0);
    }

    public virtual void Main()
    {
    }
}
