using UnityEngine;

/// <summary>
/// Holds the daily task rows.
/// </summary>
public class TasksDailyControl : MonoBehaviour
{
}
