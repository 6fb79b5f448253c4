using UnityEngine;

/// <summary>
/// Exposes the daily task control through a static instance set in Awake.
/// </summary>
public class DailyTask : MonoBehaviour
{
    public TasksDailyControl DailyTasks;

    public static DailyTask Instance = null;
    void Awake()
    {
        // The last instance to wake replaces any earlier one.
        Instance = this;
    }
    void Start()
    {
    

    }

    // Update is called once per frame
    void Update()
    {

    }

}
