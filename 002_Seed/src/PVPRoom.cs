/*
 * Exposes a room screen's chat, player-count, reward and player labels through a static Instance
 * set in Awake.
 */
using UnityEngine;

public class PVPRoom : MonoBehaviour {
	public UILabel ChatMessage;
	public UILabel SingleNum;
	public UILabel TeamNum;
	public UILabel RewardTimes;
    public UILabel RoomPlayer;

	public static PVPRoom Instance = null;

	void Awake(){
		Instance = this;
	}
}
