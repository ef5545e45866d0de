/*
 * Picks one of four sprites for this object's UI2DSprite from a side and a sex. It does this at
 * start from GameStats, then again on each MenuAgregator SideAndSexEvent, and unhooks on destroy.
 */
using UnityEngine;

    public class SelectSidePicture : MonoBehaviour {

        public Sprite DarkMale;
        public Sprite LightMale;
        public Sprite DarkFemale;
        public Sprite LightFemale;
        public float coefficientscale = 0.6f;

        void Start() {
            ChangeBackground(GameStats.GetSide(), GameStats.GetSex());
            MenuAgregator.SideAndSexEvent += ChangeBackground;
        }

        private void OnDestroy() {
            MenuAgregator.SideAndSexEvent -= ChangeBackground;
        }

        void ChangeBackground(string Side, string Sex) {
            
            // Any side other than "Light" gets a Dark sprite, and any sex other than "Male" gets a
            // female one.
            if (Side == "Light") {
                if (Sex == "Male") {
                    gameObject.GetComponent<UI2DSprite>().sprite2D = LightMale;
                } else {
                    gameObject.GetComponent<UI2DSprite>().sprite2D = LightFemale;
                }
            } else {
                if (Sex == "Male") {
                    gameObject.GetComponent<UI2DSprite>().sprite2D = DarkMale;
                } else {
                    gameObject.GetComponent<UI2DSprite>().sprite2D = DarkFemale;
                }
            }
            // Resizing to the sprite's pixel size first keeps the scale from compounding across
            // calls; a 200-wide sprite at 0.6 becomes 120, and the int cast truncates 120.6 to
            // 120.
            gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
            gameObject.GetComponent<UI2DSprite>().width = (int)(gameObject.GetComponent<UI2DSprite>().width * coefficientscale);
            gameObject.GetComponent<UI2DSprite>().height = (int)(gameObject.GetComponent<UI2DSprite>().height * coefficientscale);
        }

    }
