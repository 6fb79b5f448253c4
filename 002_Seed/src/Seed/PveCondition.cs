namespace Seed
{
    /// <summary>
    /// Goal conditions of a PVE map: the last field of s_pve_info.goal. 0 to 2 are the kill and
    /// protect goals.
    /// </summary>
    public enum PveCondition
    {
        kill_all_monsters_and_finish_time = 0,
        finish_time_with_star_three = 3,
        finish_time_with_star_three_and_death = 4,
    }
}
