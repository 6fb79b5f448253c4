
/// <summary>
/// The same equipment definitions as proto.EquipmentCommon, reached without the package name by
/// the global-namespace views. Deriving makes EquipmentCommon.EquipQuality_E the one enum of
/// proto.EquipmentCommon.
/// </summary>
public class EquipmentCommon : proto.EquipmentCommon
{
}
