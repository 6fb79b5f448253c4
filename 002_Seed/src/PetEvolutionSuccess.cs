/*
 * Keeps a static Instance reference to the evolution-success view, set in Awake, so that other
 * code can reach its property labels, skill backgrounds and level labels.
 */
using UnityEngine;

public class PetEvolutionSuccess : MonoBehaviour {

    public UILabel[] prop;
    public UISprite curSkillBg;
    public UISprite nextSkillBg;
    public UILabel curLvLab;
    public UILabel nextLvLab;

    public Transform SkillTran;

    public static PetEvolutionSuccess Instance = null;


    void Awake() 
    {
        // A later-awakened copy overwrites this reference.
        Instance = this;
    }


}
