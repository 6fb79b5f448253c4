using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The scrolling column that holds a WinTap window's tabs.
    /// </summary>
    public class WinTapItems : MonoBehaviour
    {
        public UIPanelController PanelCtrl;
    }
}
