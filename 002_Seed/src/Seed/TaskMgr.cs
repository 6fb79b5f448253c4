using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// The player's tasks: the main tasks, and the branch tasks accepted or not yet accepted,
    /// with the callbacks the main city sets for a task's progress.
    /// </summary>
    public class TaskMgr
    {
        public delegate void AcceptTaskEvent(int taskId);
        public delegate void ActiveTaskEvent(int taskId);
        public delegate void CompleteTask(int taskId);

        private static TaskMgr instance = null;
        public static TaskMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TaskMgr();
                }
                return instance;
            }
        }

        public AcceptTaskEvent acceptTask;
        public ActiveTaskEvent activeTask;
        public CompleteTask completeTask;

        /// <summary>
        /// Seconds before the player can be sent to a task again; the obtain tips count it down.
        /// </summary>
        public float cooltime = 0f;
        private const float gotoCoolTime = 1f;

        private Dictionary<int, TaskInfo> mainTasks = new Dictionary<int, TaskInfo>();
        private Dictionary<int, TaskInfo> acceptBranches = new Dictionary<int, TaskInfo>();
        private Dictionary<int, TaskInfo> noAcceptBranches = new Dictionary<int, TaskInfo>();

        public TaskInfo GetMainTaskInfoById(int taskId)
        {
            return Find(mainTasks, taskId);
        }

        public TaskInfo GetAcceptBranchById(int taskId)
        {
            return Find(acceptBranches, taskId);
        }

        public TaskInfo GetNoAcceptBranchById(int taskId)
        {
            return Find(noAcceptBranches, taskId);
        }

        /// <summary>
        /// Sends the player to the task, once per cool-down.
        /// </summary>
        public void OnGotoTask(TaskInfo taskInfo)
        {
            if (taskInfo == null || cooltime > 0)
            {
                return;
            }
            cooltime = gotoCoolTime;
            Debuger.Log("goto task");
        }

        private static TaskInfo Find(Dictionary<int, TaskInfo> tasks, int taskId)
        {
            TaskInfo taskInfo;
            tasks.TryGetValue(taskId, out taskInfo);
            return taskInfo;
        }
    }
}
