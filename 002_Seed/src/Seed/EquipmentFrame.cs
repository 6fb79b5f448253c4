/*
 * Registers the equipment window under the view name "Equipment" and, while it is registered,
 * binds its click and close events in the gui manager. SetEquips fills the strength list from the
 * role's equipment reply, one row a piece, taking the name, icon and quality from the item table
 * and the stars from the strengthen level. Each click handler reads its message as a row index and
 * passes it to the matching list's selection effect. Closing the window closes the view and then
 * unregisters the frame.
 */
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The equipment window (view "Equipment"), opened on the role's equipment reply: its strength
    /// list shows the pieces; a tap on a row of a list selects it there.
    /// </summary>
    class EquipmentFrame : GUIFrame
    {
        public static EquipmentFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<EquipmentFrame>("Equipment");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Equipment", false);
        }

        /// <summary>
        /// Instance is set only here, so other code reaches the frame only while its events are
        /// bound. Both the close button event and the view's own close event run Equipment_Close.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Equipment_ClickItem", Equipment_ClickItem);
            App.game.guiMgr.RegisterEvent("Equipment_ClickInlayItem", Equipment_ClickInlayItem);
            App.game.guiMgr.RegisterEvent("Equipment_ClickDiamondItem", Equipment_ClickDiamondItem);
            App.game.guiMgr.RegisterEvent("Equipment_ClickJewelItem", Equipment_ClickJewelItem);
            App.game.guiMgr.RegisterEvent("Equip_Jewel_ClickItem", Equip_Jewel_ClickItem);
            App.game.guiMgr.RegisterEvent("Equipment_Close", Equipment_Close);
            App.game.guiMgr.RegisterCloseEvent("Equipment", Equipment_Close);
        }

        /// <summary>
        /// Clears Instance and unbinds every event RegisterEvents bound, name for name, so no
        /// handler stays tied to a frame that is gone.
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Equipment_ClickItem");
            App.game.guiMgr.UnRegisterEvent("Equipment_ClickInlayItem");
            App.game.guiMgr.UnRegisterEvent("Equipment_ClickDiamondItem");
            App.game.guiMgr.UnRegisterEvent("Equipment_ClickJewelItem");
            App.game.guiMgr.UnRegisterEvent("Equip_Jewel_ClickItem");
            App.game.guiMgr.UnRegisterEvent("Equipment_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Equipment");
        }

        /// <summary>
        /// One row a piece: its name, icon and quality frame from its item, its stars from its
        /// strengthen level.
        /// </summary>
        public void SetEquips(List<proto.equipment.FindRoleEquipResponse.EquipInfo> equips)
        {
            // The rows are made before the loop so that EquipmentItemsList[i] is the row for
            // equips[i].
            EquipmentItems.Instance.CreateItems(equips.Count);
            for (int i = 0; i < equips.Count; i++)
            {
                s_item_info.s_item_info_data data = s_item_info.GetDataById(equips[i].item_id);
                EquipmentItem item = EquipmentItems.Instance.EquipmentItemsList[i];
                item.SetName(App.game.multiLangMgr.GetText(data.name));
                item.SetIcon(data.icon);
                item.SetQuality(data.quality);
                item.SetStarLevel(equips[i].strengthen_level);
            }
        }

        /// <summary>
        /// msg is the row index as text: "2" selects the third row, and text that is not a number
        /// makes int.Parse throw. Only the Strength page acts on the click; on any other page the
        /// switch does nothing.
        /// </summary>
        private void Equipment_ClickItem(string msg)
        {
            switch (EquipMgr.Instance.mEquipType)
            {
                case EquipTypeE.Strength:
                    EquipmentItems.Instance.SetClickItemEffectByIndex(int.Parse(msg));
                    break;
            }
        }

        private void Equipment_ClickInlayItem(string msg)
        {
            EquipmentInlayItems.Instance.SetClickItemEffectByIndex(int.Parse(msg));
        }

        private void Equipment_ClickDiamondItem(string msg)
        {
            EquipmentDiamondItems.Instance.SetClickItemEffectByIndex(int.Parse(msg));
        }

        private void Equipment_ClickJewelItem(string msg)
        {
            EquipmentJewelItems.Instance.SetClickItemEffectByIndex(int.Parse(msg));
        }

        private void Equip_Jewel_ClickItem(string msg)
        {
            EquipJewelItems.Instance.SetClickItemEffectByIndex(int.Parse(msg));
        }

        /// <summary>
        /// The view is closed before the frame is unregistered.
        /// </summary>
        private void Equipment_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Equipment");
            UnRegister();
        }
    }
}
