using UnityEngine;

namespace Seed
{
    /// <summary>
    /// One pet equipment piece in the synthesis screen: icon, quality frame and name, the pet
    /// wearing it, whether it can go with the pieces already picked, and whether the bag holds
    /// enough to synthesise it. Parts are shown and hidden by scale.
    /// </summary>
    public class PetSynthResItem : MonoBehaviour
    {
        public DynamicTexture icon;
        public UISprite iconBg;
        public UILabel nameLab;
        public Transform ownTran;
        public UILabel ownNameLab;
        public Transform cantSynthTran;
        public Transform enoughResTran;

        public string Name
        {
            set { nameLab.text = value; }
        }

        public string OwnName
        {
            set { ownNameLab.text = value; }
        }

        public void SetIcon(string name)
        {
            icon.SetTexture(name);
        }

        public void SetIconBg(string name)
        {
            iconBg.spriteName = name;
        }

        public void SetOwn(bool own)
        {
            ownTran.localScale = own ? Vector3.one : Vector3.zero;
        }

        /// <summary>
        /// A piece that cannot go with the picked ones is covered.
        /// </summary>
        public void SetCanSynth(bool canSynth)
        {
            cantSynthTran.localScale = canSynth ? Vector3.zero : Vector3.one;
        }

        public void SetHasEnoughSynthRes(bool enough)
        {
            enoughResTran.localScale = enough ? Vector3.one : Vector3.zero;
        }
    }
}
