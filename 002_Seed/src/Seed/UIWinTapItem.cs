using UnityEngine;

namespace Seed
{
    /// <summary>
    /// One tab of a WinTap window: its button, name and icon, the active mark, the hint glow,
    /// and the lock with the text saying when it opens.
    /// </summary>
    public class UIWinTapItem : MonoBehaviour
    {
        public NGUIButtonEvent button;
        public UILabel label;
        public UISprite icon;
        public Transform activeTran;
        public Transform effect;
        public Transform lockTran;
        public UILabel lockLab;
    }
}
