using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Moves the object by end and back, again and again, taking time seconds each way.
    /// </summary>
    public class MoveInCircle : MonoBehaviour
    {
        public const float timeB = 1f;
        public Vector3 end = new Vector3(0f, 0f, 0f);
        public float time;

        void Start()
        {
            Vector3 distance = this.transform.localPosition + end;
            float _time = time;
            if (time <= 0f)
                _time = timeB;
            iTween.MoveTo(this.gameObject, iTween.Hash(
                "position", distance,
                "time", _time,
                "islocal", true,
                "easetype", iTween.EaseType.linear,
                "looptype", iTween.LoopType.pingPong));
        }
    }
}
