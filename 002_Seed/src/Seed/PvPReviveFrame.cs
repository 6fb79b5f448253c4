using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The revive panel of the player's fall in pvp: the time left to revive counts down from the
    /// configured wait; revive asks the server for it, give up closes the panel, and when the time
    /// is out the panel shows that the revive has failed.
    /// </summary>
    class PvPReviveFrame : GUIFrame
    {
        float countdown = 0;

        public override void RegisterEvents()
        {
            App.game.guiMgr.RegisterEvent("Revive_Revive", Revive_Revive);
            App.game.guiMgr.RegisterEvent("Revive_GiveUp", Revive_GiveUp);
        }

        public override void UnRegisteEvents()
        {
            App.game.guiMgr.UnRegisterEvent("Revive_Revive");
            App.game.guiMgr.UnRegisterEvent("Revive_GiveUp");
        }

        public override void Start()
        {
            base.Start();
            countdown = int.Parse(SysDef.GetConfig("PvpReviveWaitTime"));
            Revive.Instance.CanRevive = true;
            Revive.Instance.ReviveRemainTime.text = CommonTools.FormatTime((int)countdown);
        }

        public override void Update()
        {
            base.Update();
            // Once the time is out this is not entered again, so the failed state is set once.
            if (countdown > 0)
            {
                countdown -= Time.deltaTime;
                Revive.Instance.ReviveRemainTime.text = CommonTools.FormatTime((int)countdown);
                if (countdown <= 0)
                {
                    Revive.Instance.CanRevive = false;
                    Revive.Instance.Failed.localScale = Vector3.one;
                }
            }
        }

        void Revive_Revive(string msg)
        {
            MsgPlayer.SendPlayerRevive();
        }

        void Revive_GiveUp(string msg)
        {
            App.game.guiMgr.UnRegisterFrame("PvPRevive", false);
        }
    }
}
