/*
 * Holds the labels of a one-key strengthening panel and publishes the most recently awakened
 * instance through the static Instance field.
 */
using UnityEngine;
public class EquipOneKeyStrength : MonoBehaviour
{
    public UILabel CurRankLab;
    public UILabel NextRankLab;
    public UILabel CoinLab;
    public UILabel ResLab;
    public UILabel Res1Lab;




    public static EquipOneKeyStrength Instance = null;
	void Awake()
    {
        Instance = this;
    }
}
