/*
 * Spins the object around its local z axis, one full turn every Circle seconds. With Circle 2 it
 * turns 180 degrees per second.
 */
using UnityEngine;

public class RotateInCircle : MonoBehaviour {

    public int RotateWay = 0;
    public float Circle = 1;

    void Update()
    {
        // RotateWay 0 increases z and 1 decreases it; any other value leaves the object still.
        if ( RotateWay == 0 )
        {
            transform.localEulerAngles += new Vector3(0, 0, 360 * Time.deltaTime / Circle);
            if ( transform.localEulerAngles.z >= 360)
            {
                transform.localEulerAngles -= new Vector3(0, 0, 360);
            }
        }
        else if ( RotateWay == 1 )
        {
            transform.localEulerAngles -= new Vector3(0, 0, 360 * Time.deltaTime / Circle);
            if ( transform.localEulerAngles.z <= 360 )
            {
                transform.localEulerAngles += new Vector3(0, 0, 360);
            }
        }
    }
}
