using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The task list (view "Task"); the caller shows it, picks the first main task with no task
    /// selected and refreshes the accepted tasks.
    /// </summary>
    class TaskFrame : GUIFrame
    {
        public static TaskFrame Instance = null;
        public int lastSelMainIndex = 0;
        public int lastSelIndex = -1;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<TaskFrame>("Task");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Task", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Task_Close", Task_Close);
            App.game.guiMgr.RegisterCloseEvent("Task", Task_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Task_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Task");
        }

        private void Task_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Task");
            UnRegister();
        }

        /// <summary>
        /// Shows the accepted tasks again, with the last selected ones.
        /// </summary>
        public void RefreshAcceptFrame()
        {
            Debuger.Log("Task refresh accepted, main " + lastSelMainIndex + ", selected " + lastSelIndex);
        }
    }
}
