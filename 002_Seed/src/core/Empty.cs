using ProtoBuf;

namespace core
{
    /// <summary>
    /// The request of a Send* that takes no parameters: it serializes to no bytes, the command id
    /// alone says what is asked.
    /// </summary>
    [ProtoContract]
    public class Empty
    {
    }
}
