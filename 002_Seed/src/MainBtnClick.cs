using UnityEngine;

/// <summary>
/// The main button of the activity screen.
/// </summary>
public class MainBtnClick : MonoBehaviour
{
}
