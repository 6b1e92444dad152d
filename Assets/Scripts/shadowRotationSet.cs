/*
 * Each frame, resets its object's world rotation to its Start value, undoing any turn inherited
 * from a parent.
 */
using System;
using UnityEngine;

[Serializable]
public partial class shadowRotationSet : MonoBehaviour
{
    public Quaternion rot;

    public virtual void Start()
    {
        rot = transform.rotation;
    }

    public virtual void Update()
    {
        transform.rotation = rot;
    }

    public virtual void Main()
    {
    }
}
