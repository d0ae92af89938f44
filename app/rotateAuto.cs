/*
 * Spins its object every frame by adding rotateX, rotateY and rotateZ to the local Euler angles.
 * The rates are degrees per frame, so turning speed follows frame rate: 1 gives 60 degrees a
 * second at 60 fps.
 */
using System;
using UnityEngine;

[Serializable]
public partial class rotateAuto : MonoBehaviour
{
    
    public  float rotateX = 0;
    
    public  float rotateY = 0;
    
    public  float rotateZ = 0;
    
    public virtual void Start ()
    {
    }
    
    public virtual void Update ()
    {
        // Each axis is read, offset and written back in turn, so every step starts from the angles
        // the previous write produced.
        float x = gameObject.transform.localEulerAngles.x + rotateX;
        Vector3 angles = gameObject.transform.localEulerAngles;
        angles.x = x;
        gameObject.transform.localEulerAngles = angles;
        float y = gameObject.transform.localEulerAngles.y + rotateY;
        angles = gameObject.transform.localEulerAngles;
        angles.y = y;
        gameObject.transform.localEulerAngles = angles;
        float z = gameObject.transform.localEulerAngles.z + rotateZ;
        angles = gameObject.transform.localEulerAngles;
        angles.z = z;
        gameObject.transform.localEulerAngles = angles;
    }
}
