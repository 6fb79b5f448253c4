/*
 * Binds the player HUD. Start publishes Instance and looks up the head icon, the HP and MP
 * sliders, the level label and the annular exp slider under a fixed transform path. Update
 * refreshes HP and MP every frame from the local user's actor data, as fractions of their maxima.
 * Level, exp and the career icon change only when other code calls their setters. The frame binds
 * no GUI events.
 */
using UnityEngine;

namespace Seed {
    class PlayerInfoFrame : GUIFrame {

        #region Instance
        /// <summary>
        /// Assigned in Start rather than in RegisterEvents, whose body here is empty.
        /// </summary>
        public static PlayerInfoFrame Instance = null;
        #endregion

        #region Private Member
        private NGUISlider hpslider;
        private NGUISlider mpslider;
        private UISprite icon;
        private UILabel level;
        private NGUIAnnularSlider expslider;
        #endregion
        #region Regiest
        #endregion
        #region Callback
        #endregion
        #region Method
        #endregion
        #region Override

        public override void RegisterEvents() {
        }

        public override void UnRegisteEvents() {
        }


        #region Frame
        public override void Start() {
            base.Start();
            Instance = this;
            // The child paths are resolved under this transform; "exp/num" is the level label
            // nested inside the exp node, which itself holds the annular slider.
            Transform transform = Root.transform.FindChild("Camera/Anchor/Panel/Transform");
            icon = transform.FindChild("icon").GetComponent<UISprite>();
            hpslider = transform.FindChild("HP").GetComponent<NGUISlider>();
            mpslider = transform.FindChild("MP").GetComponent<NGUISlider>();
            level = transform.FindChild("exp/num").GetComponent<UILabel>();
            expslider = transform.FindChild("exp").GetComponent<NGUIAnnularSlider>();
        }

        public override void Update() {
            base.Update();
            // HP and MP are not refreshed until both the local user data and its actor data exist.
            if (App.game.localUserData == null
                || App.game.localUserData.actorData == null)
            {
                return;
            }
            // Multiplying by 1.0f makes the division floating point; for example, 50 and 200 give
            // 0.25 rather than an integer result.
            this.setHP((App.game.localUserData.actorData.HP * 1.0f) / App.game.localUserData.actorData.HPMAX);
            this.setMP((App.game.localUserData.actorData.MP * 1.0f) / App.game.localUserData.actorData.MPMAX);
        }

        public void setIcon() {
            // Only careers 1 and 2 change the icon, each with its own sprite and vertical offset;
            // any other value leaves the sprite and position as they were.
            switch (App.game.localUserData.Career) {
                case 1:
                    icon.spriteName = "headhoupvp";
                    icon.transform.localPosition = new Vector3(0, 3.77f, 0f);
                    break;
                case 2:
                    icon.spriteName = "headhupvp";
                    icon.transform.localPosition = new Vector3(0f, 1.42f, 0f);
                    break;
            }

        }
        public void setLevel(int lv) {
            // These setters skip the update when the component is null, which is the case if one
            // is called before Start has looked it up.
            if (level != null) {
                level.text = lv.ToString();
            }
        }
        public void setHP(float hpvalue) {
            if (hpslider != null) {
                hpslider.currentvalue = hpvalue;
            }
        }
        public void setMP(float mpvalue) {
            if (mpslider != null) {
                mpslider.currentvalue = mpvalue;
            }
        }
        public void setExp(float exp) {
            if (expslider != null) {
                expslider.currentvalue = exp;
            }
        }
        #endregion

        #endregion

    }
}
