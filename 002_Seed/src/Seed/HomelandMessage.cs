/*
 * Plain data holders: HomelandMessage holds one entry of the home message board, and HomelandLog
 * holds one home log record. Both have only public fields, which the code that builds them fills
 * in.
 */
namespace Seed
{
    public class HomelandMessage
    {
        public string iconName;
        public string vipName;
        public int level;
        public string playerName;
        public string messageTime;
        public string messageContext;
        public int messageId;

        public HomelandMessage()
        {

        }
    }

    public class HomelandLog
    {
        public int id;
        public int type;
        public long roleID;
        public string name;
        public int param;
        public string time;

        public HomelandLog() { }
    }
}
