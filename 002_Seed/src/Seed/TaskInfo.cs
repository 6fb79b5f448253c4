namespace Seed
{
    /// <summary>
    /// A task the task manager knows (a main task or a branch task).
    /// </summary>
    public class TaskInfo
    {
    }
}
