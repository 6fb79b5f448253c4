/*
 * Keeps the shared battle timer in step with game pauses. When TimeMgr reports a pause, the pause
 * length is subtracted from BattleTime.Instance.BattleTimer and the result is clamped at zero.
 * Single-player PVE is left out, so its timer ignores pauses.
 */
using System;
using UnityEngine;

namespace Seed
{
    class BattleTimeFrame : GUIFrame
    {
        public static BattleTimeFrame Instance = null;
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<BattleTimeFrame>("BattleTime");
            App.game.guiMgr.ShowFrame("BattleTime");
          
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattleTime", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }
		
		private void TimePausedEvent(TimeSpan pausedTime)
        {
            // In single-player PVE the pause is ignored and the timer keeps its value.
            if(App.game.sceneMgr.State is PveSceneState && (App.game.sceneMgr.State as PveSceneState).isSingle){
                return;
            }

			// For example, 30 seconds left and a 45-second pause gives -15, which is clamped to 0.
			float time = BattleTime.Instance.BattleTimer;
			time -= TimeMgr.TransTimeSpanToSeconds(pausedTime);
			if(time < 0)
			{
				time = 0; 
			}
			
			BattleTime.Instance.BattleTimer = time;
		}
		
    }
}
