using UnityEngine;

/// <summary>
/// The check button of the medicine reset dialog.
/// </summary>
public class CheckBtnEvent : MonoBehaviour
{
}
