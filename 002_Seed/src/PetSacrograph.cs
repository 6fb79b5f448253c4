using UnityEngine;

/// <summary>
/// The sacrograph panel of the pet screen.
/// </summary>
public class PetSacrograph : MonoBehaviour
{
}
