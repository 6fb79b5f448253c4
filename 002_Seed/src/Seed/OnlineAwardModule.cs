using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The countdown to the next online award, kept while screens come and go. Once started it
    /// tells its listeners the time left ("MM:SS") every second, and endTimePattern when it
    /// reaches zero. It lives on its own object, made the first time Instance is asked for.
    /// </summary>
    public class OnlineAwardModule : MonoBehaviour
    {
        private static OnlineAwardModule instance = null;

        public static OnlineAwardModule Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("OnlineAwardModule");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<OnlineAwardModule>();
                }
                return instance;
            }
        }

        public string endTimePattern = "00:00";

        private Action<string> listeners;
        private float secondsLeft = 0f;
        private float secondTimer = 0f;
        private bool counting = false;

        public void RegisterListener(Action<string> listener)
        {
            listeners += listener;
        }

        public void UnregisterListener(Action<string> listener)
        {
            listeners -= listener;
        }

        public void SetCountdownSeconds(float seconds)
        {
            secondsLeft = seconds;
        }

        public void StartCountdown()
        {
            counting = true;
            secondTimer = 0f;
            Notify();
        }

        public string GetLeftTime()
        {
            int seconds = (int)Math.Ceiling(secondsLeft);
            return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }

        void Update()
        {
            if (!counting)
            {
                return;
            }
            secondsLeft -= Time.deltaTime;
            if (secondsLeft <= 0f)
            {
                secondsLeft = 0f;
                counting = false;
                Notify();
                return;
            }
            secondTimer += Time.deltaTime;
            if (secondTimer >= 1f)
            {
                secondTimer -= 1f;
                Notify();
            }
        }

        private void Notify()
        {
            if (listeners != null)
            {
                listeners(GetLeftTime());
            }
        }
    }
}
