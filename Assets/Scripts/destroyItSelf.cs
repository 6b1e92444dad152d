/*
 * Destroys its game object about two seconds after Awake.
 */
using System;
using UnityEngine;

[Serializable]
public partial class destroyItSelf : MonoBehaviour
{
    public float destroyTime;

    public virtual void Awake()
    {
        destroyTime = Time.time + 2;
    }

    public virtual void Update()
    {
        // Awake at time 5 sets 7, so the object goes on the first frame after 7.
        if (!(destroyTime >= Time.time))
            Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
