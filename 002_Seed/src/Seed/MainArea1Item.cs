using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A button of the main city's first menu area, with a hint line under it.
    /// </summary>
    public class MainArea1Item : MonoBehaviour
    {
        public UILabel BottomHint;
    }
}
