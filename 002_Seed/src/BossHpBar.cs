using UnityEngine;

/// <summary>
/// The boss's health bar in the activity screen.
/// </summary>
public class BossHpBar : MonoBehaviour
{
}
