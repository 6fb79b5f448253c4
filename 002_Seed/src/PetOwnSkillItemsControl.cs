using UnityEngine;

/// <summary>
/// Holds the pet's own skill slots in the pet screen.
/// </summary>
public class PetOwnSkillItemsControl : MonoBehaviour
{
}
