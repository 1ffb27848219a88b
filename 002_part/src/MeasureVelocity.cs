/*
 * Estimates this object's velocity each frame from how far its transform moved since the previous
 * frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MeasureVelocity : MonoBehaviour
{
    public Vector3 velocity;
    public MeasureVelocity()
    {
        this.velocity = Vector3.zero;
    }
    private Vector3 lastPos;

    // Use this for initialization
    public virtual void Start()
    {
        lastPos = transform.position;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Example: moving 0.5 units during a 0.02 s frame gives 25 units per second.
        velocity = (transform.position - lastPos) / Time.deltaTime;
        lastPos = transform.position;
    }

    public virtual void Main()
    {

    }
}
