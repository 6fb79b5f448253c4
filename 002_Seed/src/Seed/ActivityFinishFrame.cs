/*
 * Shows the end-of-activity countdown and asks to leave when the countdown runs out or the leave
 * button is pressed. SetTime starts the countdown, and Update drains it each frame while
 * refreshing the time text and progress bar. SendLeave is guarded by bSend, so it sends the world
 * boss exit at most once per SetTime call, and only while the scene state is BossSceneState.
 */
using UnityEngine;
using proto;

namespace Seed
{
	internal class ActivityFinishFrame : GUIFrame
	{
		public static ActivityFinishFrame Instance = null;

        private float fTime = 0f;
        private float fcurTime = 0f;
        private bool bSend = false;

		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<ActivityFinishFrame>("ActivityFinish");
			if (isShow)
			{
				App.game.guiMgr.ShowFrame("ActivityFinish", false);
			}
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ActivityFinish");
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActivityFinish_Leave", ActivityFinish_Leave);
		}
		
		public override void UnRegisteEvents()
		{
			App.game.guiMgr.UnRegisterEvent("ActivityFinish_Leave");
			Instance = null;
		}

	    public override void Start()
		{
			base.Start();

            // Zeroing fTime turns off the countdown in Update until SetTime runs, so SetTime has
            // to be called after Start.
            fTime = 0f;
		}
		
		public override void Update()
		{
			base.Update();

            if (fTime > 0)
			{
                if (fcurTime > 0)
				{
                    fcurTime -= Time.deltaTime;

                    ActivityFinish.instance.time.text = CommonTools.FormatTime((int)fcurTime);
                    // The bar shows the fraction of time left; e.g. after SetTime(30), with 15
                    // seconds elapsed it is 15 / 30 = 0.5.
                    ActivityFinish.instance.bar.fillAmount = fcurTime / fTime;
				}
				else
				{
                    fcurTime = 0;
                    ActivityFinish.instance.time.text = CommonTools.FormatTime((int)fcurTime);
                    ActivityFinish.instance.bar.fillAmount = fcurTime / fTime;

                    SendLeave();
				}
			}
		}

        private void ActivityFinish_Leave(string msg)
        {
            SendLeave();
        }

        private void SendLeave()
        {
            if (bSend)
                return;

            // The flag is set even outside the boss scene, so later timeouts or clicks send
            // nothing until SetTime clears it.
            bSend = true;

            if (App.game.sceneMgr.State is BossSceneState)
            {
                MsgBoss.SendWorldBossExit();
            }
        }

        public void SetTime(int time)
        {
            bSend = false;
            fTime = time;
            fcurTime = time;

            ActivityFinish.instance.time.text = CommonTools.FormatTime(time);
            ActivityFinish.instance.bar.fillAmount = fcurTime / fTime;
        }
	}
}
