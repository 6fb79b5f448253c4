/*
 * Drives the activation-code dialog. Register and UnRegister add or remove the "ActiveCode" frame
 * with the GUI manager. RegisterEvents binds the close, background and fetch actions, and the
 * fetch handler submits whatever the input field holds.
 */
namespace Seed
{
	internal class ActiveCodeFrame : GUIFrame
	{
		public static ActiveCodeFrame Instance = null;
		
		public static void Register(bool isShow = false)
		{
			App.game.guiMgr.RegisterFrame<ActiveCodeFrame>("ActiveCode");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("ActiveCode", false);
            }
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("ActiveCode");
		}
		
		public override void RegisterEvents()
		{
			// Instance is set here and cleared in UnRegisteEvents, so it is non-null only while
			// the frame's events are bound.
			Instance = this;
			App.game.guiMgr.RegisterEvent("ActiveCode_Close", ActiveCode_Close);
			App.game.guiMgr.RegisterEvent("ActiveCode_ClickBg", ActiveCode_ClickBg);
			App.game.guiMgr.RegisterEvent("ActiveCode_Fetch", ActiveCode_Fetch);

            App.game.guiMgr.RegisterCloseEvent("ActiveCode", ActiveCode_Close);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("ActiveCode_ClickBg");
			App.game.guiMgr.UnRegisterEvent("ActiveCode_Close");
			App.game.guiMgr.UnRegisterEvent("ActiveCode_Fetch");

            App.game.guiMgr.UnRegisterCloseEvent("ActiveCode");
		}

	    public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		private void ActiveCode_Close(string msg)
		{
			// Closing also unregisters the frame, so Register must be called again before the
			// dialog can reopen.
			App.game.guiMgr.CloseFrame("ActiveCode");
			UnRegister();
		}
		
		private void ActiveCode_ClickBg(string msg)
		{
			App.game.guiMgr.CloseFrame("ActiveCode");
			UnRegister();
		}

		private void ActiveCode_Fetch(string msg)
		{
            // A null or empty code is dropped without a message, so no request is sent and the
            // dialog stays open.
            if (string.IsNullOrEmpty(ActiveCode.Instance.input.value))
            {
                return;
            }

            MsgActivities.SendActiveCode(ActiveCode.Instance.input.value);
        }
	}
}
