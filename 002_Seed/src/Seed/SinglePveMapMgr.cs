namespace Seed
{
    /// <summary>
    /// The map of the single-player PVE chapters.
    /// </summary>
    public class SinglePveMapMgr
    {
        private static SinglePveMapMgr instance = null;
        public static SinglePveMapMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SinglePveMapMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Shows the map frame on the chapter of the map. SinglePveMapFrame.Register must have run.
        /// </summary>
        public void ShowMap(int mapId)
        {
            Debuger.Log("show single pve map " + mapId);
            App.game.guiMgr.ShowFrame("SinglePveMap", false);
        }
    }
}
