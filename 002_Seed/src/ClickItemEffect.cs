using UnityEngine;

/// <summary>
/// The mark over a clicked item; while bAnim is set it turns slowly in place.
/// </summary>
public class ClickItemEffect : MonoBehaviour
{
    public bool bAnim = false;

    // Degrees a second.
    private const float TurnSpeed = 90f;

    void Update()
    {
        if (!bAnim)
        {
            return;
        }
        Vector3 angles = transform.localEulerAngles;
        angles.z += TurnSpeed * Time.deltaTime;
        transform.localEulerAngles = angles;
    }
}
