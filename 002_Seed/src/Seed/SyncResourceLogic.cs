using System;

namespace Seed
{
    /// <summary>
    /// Where screens sign up to hear of resource changes: each listener is called with the
    /// resource id, its new value, the change and where the change came from.
    /// </summary>
    public class SyncResourceLogic
    {
        private static SyncResourceLogic instance = null;

        public static SyncResourceLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SyncResourceLogic();
                }
                return instance;
            }
        }

        private Action<int, long, int, int> listeners;

        public void RegisterSync(Action<int, long, int, int> listener)
        {
            listeners += listener;
        }

        public void UnregisterSync(Action<int, long, int, int> listener)
        {
            listeners -= listener;
        }

        /// <summary>
        /// Tells the listeners of a resource's change (MsgProfile.OnSync on a Sync_Resource push).
        /// </summary>
        public void Sync(int resource_id, long resource_value, int resource_change, int resource_from)
        {
            if (listeners != null)
            {
                listeners(resource_id, resource_value, resource_change, resource_from);
            }
        }
    }
}
