using UnityEngine;

/// <summary>
/// The destiny panel of the pet screen.
/// </summary>
public class PetDestiny : MonoBehaviour
{
}
