/*
 * Drives the local player's battle HUD. Each frame, Update writes the HP percentage, the HP bar
 * fraction and the formatted damage. In boss scenes, Start sets up an auto-revive toggle that
 * starts from the BossSceneState value; in other scenes the toggle is hidden. The toggle's
 * delegate checks the diamond cost and writes the result back to the scene state.
 * SetAutoReviveCheckbox sets the same state from code.
 */
using UnityEngine;

namespace Seed
{
    class BattlePlayerInfoFrame : GUIFrame
    {
        public static BattlePlayerInfoFrame Instance = null;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<BattlePlayerInfoFrame>("BattlePlayerInfo");
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattlePlayerInfo", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        /// <summary>
        /// Kept in a field so it can be re-attached after every RemoveAll on the toggle's onChange
        /// list.
        /// </summary>
        EventDelegate autoReviveCheckbox;

        /// <summary>
        /// The first time the delegate fires, it only sets this flag; later changes go through the
        /// boss-scene diamond check.
        /// </summary>
        private bool checkboxHasStarted = false;

        public override void Start()
        {
            base.Start();

            var state = App.game.sceneMgr.State;
            if (state is BossSceneState)
            {
                BattlePlayerInfo.Instance.autoRevive.value = ((BossSceneState)state).autoRevive;
            }
            else
            {
                // Outside boss scenes the toggle is hidden by scaling it to zero, but its delegate
                // is still attached below.
                BattlePlayerInfo.Instance.autoRevive.transform.localScale = Vector3.zero;
            }

            autoReviveCheckbox = new EventDelegate(() =>
            {
                if (checkboxHasStarted)
                {
                    if (App.game.sceneMgr.State is BossSceneState)
                    {
                        // Removing every handler before the value may be forced to false keeps
                        // that change from re-entering this delegate. The handler is added back at
                        // the end.
                        BattlePlayerInfo.Instance.autoRevive.onChange.RemoveAll(ed => { return true; });//use : for unity integration > 4.3

                        int costResNum = int.Parse(SysDef.GetConfig("battle_boss_revive_diamond"));

                        // Auto-revive needs at least the configured diamond cost; when there is not
                        // enough, the toggle is forced off and a tip is shown.
                        if (CommonTools.GetResNum((int)lib.ResType.RTDiamond) < costResNum)
                        {
                            ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(10000074));
                            BattlePlayerInfo.Instance.autoRevive.value = false;
                        }

                        ((BossSceneState)App.game.sceneMgr.State).autoRevive = BattlePlayerInfo.Instance.autoRevive.value;

                        BattlePlayerInfo.Instance.autoRevive.onChange.Add(autoReviveCheckbox);
                    }
                }
                else
                {
                    checkboxHasStarted = true;
                }
            });

            BattlePlayerInfo.Instance.autoRevive.onChange.Add(autoReviveCheckbox);
        }
		
		public override void Update()
        {
            base.Update();
			//hp
			if(App.game.localUserData.actorData != null)
			{
				// For example, HP 3 of HPMAX 500 gives 0.6, which truncates to 0; because hp is
				// above zero, it is shown as 1%.
				float hp = App.game.localUserData.actorData.HP * 1.0f / App.game.localUserData.actorData.HPMAX * 100;
				int num = (int)hp;
				
				if (num == 0 && hp > 0)
				{
					//HP of live should not be 0%
					num = 1;
				}
				
				BattlePlayerInfo.Instance.Precent.text =  num.ToString() + "%";
				
				BattlePlayerInfo.Instance.SetHp(App.game.localUserData.actorData.HP*1.0f / App.game.localUserData.actorData.HPMAX);
			}
			//damage
			if(App.game.localUserData.actorData != null)
			{
				// Damage is shown through NumberFormat.
				BattlePlayerInfo.Instance.SetDamage(CommonTools.NumberFormat(App.game.localUserData.actorData.MyDamage));
			}
        }

        /// <summary>
        /// Does nothing outside boss scenes. Inside a boss scene it sets both the toggle and
        /// BossSceneState.autoRevive to the given value.
        /// </summary>
        public void SetAutoReviveCheckbox(bool value)
        {
            var state = App.game.sceneMgr.State;
            if (state is BossSceneState)
            {
                // The handler is detached so that setting the value from code skips the diamond check
                // and the started flag.
                BattlePlayerInfo.Instance.autoRevive.onChange.RemoveAll(ed => { return true; });

                BattlePlayerInfo.Instance.autoRevive.value = value;

                ((BossSceneState)state).autoRevive = BattlePlayerInfo.Instance.autoRevive.value;

                BattlePlayerInfo.Instance.autoRevive.onChange.Add(autoReviveCheckbox);

            }

          
        }
    }
}
