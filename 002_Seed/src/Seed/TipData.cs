using UnityEngine;

namespace Seed
{
    /// <summary>
    /// One queued entry of the obtain tips: a resource or item gain, a text notice (type 100) or a
    /// caller-built object (type 1000), shown after its delay.
    /// </summary>
    public class TipData
    {
        public int type;
        public int itemid;
        public int count;
        public long value;
        public string desc;
        public GameObject go;
        /// <summary>Seconds before the entry is shown.</summary>
        public float time;
    }
}
