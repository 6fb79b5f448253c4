namespace Seed
{
    /// <summary>
    /// How the equipment window opens: on which page and for whose equipment.
    /// </summary>
    public class EquipMgr
    {
        private static EquipMgr instance = null;
        public static EquipMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EquipMgr();
                }
                return instance;
            }
        }

        public EquipTypeE mEquipType = EquipTypeE.Strength;
        public EquipRoleTypeE mOpenEquipType = EquipRoleTypeE.Role;
    }
}
