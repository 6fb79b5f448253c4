/*
 * Publishes the most recently awakened instance through the static Instance field, so other code
 * can reach its boss-name label.
 */
using UnityEngine;

public class EffectBossBorn : MonoBehaviour
{
    public UILabel BossName;

    public static EffectBossBorn Instance = null;
	private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
