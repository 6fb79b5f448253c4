using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Put on a model that plays its animations.
    /// </summary>
    public class AnimationController : MonoBehaviour
    {
    }
}
