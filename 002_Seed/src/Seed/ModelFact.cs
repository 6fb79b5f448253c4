using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Builds models from their prefabs: a base body with its part meshes, wings and effects.
    /// </summary>
    public class ModelFact
    {
        public static Model CreateSingleModel(string name)
        {
            GameObject obj = App.game.resMgr.Instantiate(name, false) as GameObject;
            obj.name = name;
            return new Model(obj);
        }

        /// <summary>
        /// The base body with its hair, body, hand, foot and weapon parts as children. type is the
        /// career's skeleton kind.
        /// </summary>
        public static Model CreateAvatarModel(string baseName, string hair, string body, string hand, string foot, string sword, int type)
        {
            Model model = CreateSingleModel(baseName);
            AddPart(model, hair);
            AddPart(model, body);
            AddPart(model, hand);
            AddPart(model, foot);
            AddPart(model, sword);
            return model;
        }

        /// <summary>
        /// The base body wearing a fashion suit and weapon.
        /// </summary>
        public static Model CreateFashionAvatarModel(string baseName, string fashionBody, string sword, int type)
        {
            Model model = CreateSingleModel(baseName);
            AddPart(model, fashionBody);
            AddPart(model, sword);
            return model;
        }

        public static void CreateWing(string wingName, Model model, int career)
        {
            AddPart(model, wingName);
        }

        /// <summary>
        /// The glow of the weapon item.
        /// </summary>
        public static void CreateWeaponEffect(int weaponId, Model model, bool isUI)
        {
            Debuger.Log("weapon effect " + weaponId);
        }

        /// <summary>
        /// The glow of the role's equipment set.
        /// </summary>
        public static void CreateRoleEffect(int necklace, int head, int weapon, int chest, int ring, int shoes, int career, Model model, bool isUI)
        {
            CreateRoleEffect(necklace, head, weapon, chest, ring, shoes, career, model, isUI, true);
        }

        public static void CreateRoleEffect(int necklace, int head, int weapon, int chest, int ring, int shoes, int career, Model model, bool isUI, bool showAll)
        {
            Debuger.Log("role effect " + necklace + "," + head + "," + weapon + "," + chest + "," + ring + "," + shoes);
        }

        private static void AddPart(Model model, string partName)
        {
            if (string.IsNullOrEmpty(partName))
            {
                return;
            }
            GameObject part = App.game.resMgr.Instantiate(partName, false) as GameObject;
            part.name = partName;
            part.transform.parent = model.baseModel.transform;
        }
    }
}
