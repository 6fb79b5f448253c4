using UnityEngine;

/// <summary>
/// Called with the drag delta when the profile model is dragged.
/// </summary>
public delegate void delModelControl(Vector2 delta);
