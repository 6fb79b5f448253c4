/*
 * Maps a fraction linearly onto minVal..maxVal and back; with a range of 0 to 200, 0.25 gives 50
 * and 50 gives 0.25.
 */
using UnityEngine;

public class PercentToVal : MonoBehaviour
{
    public float minVal;
    public float maxVal = 1f;

    void Start()
    {
    }

    void Update()
    {


    }


    public float GetVal(float percent)
    {
        return minVal + (maxVal - minVal) * percent;
    }

    public float GetPercent(float curVal)
    {
        return (curVal - minVal) / (maxVal - minVal);
    }
}
