namespace Seed
{
    /// <summary>
    /// The resource dungeons (view "ResourcePVE"), opened on the resource maps' reply: a row a
    /// map; its enter button asks to enter the map.
    /// </summary>
    class ResourcePVEFrame : GUIFrame
    {
        public static ResourcePVEFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ResourcePVEFrame>("ResourcePVE");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ResourcePVE", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("ResourcePVE_Enter", ResourcePVE_Enter);
            App.game.guiMgr.RegisterEvent("ResourcePVE_Close", ResourcePVE_Close);
            App.game.guiMgr.RegisterCloseEvent("ResourcePVE", ResourcePVE_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("ResourcePVE_Enter");
            App.game.guiMgr.UnRegisterEvent("ResourcePVE_Close");
            App.game.guiMgr.UnRegisterCloseEvent("ResourcePVE");
        }

        /// <summary>
        /// A row a map: its name, description and picture, the free entries left, the stamina its
        /// pve map costs, and the level it needs, shown instead of the enter button below it.
        /// </summary>
        public void SetMaps(pve.ResourceChallengeResponse msg)
        {
            foreach (pve.ResourceChallengeResponse.Map map in msg.maps)
            {
                s_resource_fuben_info.s_resource_fuben_info_data data = s_resource_fuben_info.GetDataById(map.id);
                s_pve_info.s_pve_info_data pve = s_pve_info.GetDataById(int.Parse(data.pvemap));
                ResourcePVE.Instance.AddItem(map.id, App.game.multiLangMgr.GetText(data.name), App.game.multiLangMgr.GetText(data.describe), data.showimages,
                    string.Empty, map.free_times.ToString(), pve.costStamina.ToString(), data.requirdlevel.ToString(), App.game.localUserData.Level >= data.requirdlevel);
            }
        }

        private void ResourcePVE_Enter(string msg)
        {
            MsgPVE.SendResourceEnter(int.Parse(msg));
            UnRegister();
        }

        private void ResourcePVE_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("ResourcePVE");
            UnRegister();
        }
    }
}
