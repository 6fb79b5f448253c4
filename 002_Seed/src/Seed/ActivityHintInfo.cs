namespace Seed
{
    /// <summary>
    /// An activity announced on the main city: its name and the window of today it runs in, from
    /// hour1:min1 to hour2:min2.
    /// </summary>
    public class ActivityHintInfo
    {
        public string activityName = string.Empty;
        public int hour1;
        public int min1;
        public int hour2;
        public int min2;
    }
}
