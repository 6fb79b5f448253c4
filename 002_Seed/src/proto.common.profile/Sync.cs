
namespace proto.common.profile
{
    /// <summary>
    /// The same Sync message under its newer package path. Deriving from profile.Sync makes
    /// proto.common.profile.Sync.SyncType the one enum profile.Sync.SyncType, so ObtainTipsFrame can
    /// compare values reached by the two paths.
    /// </summary>
    public class Sync : global::profile.Sync
    {
    }
}
