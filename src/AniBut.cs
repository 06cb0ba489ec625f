/*
 * Drives a button made of two sprites: SeSprite is shown in the selected states and UnSprite in
 * the unselected ones, and tint and sprite name are always set on both together. Showing or
 * activating the button starts a scale pulse through iTween. Each finished half-second tween calls
 * AnimationScaleEnd, which starts the opposite tween, so the button keeps growing and shrinking.
 * The pulse runs until butUnActive, butHide or butUnAni pause the tweens and ease the scale back
 * to 1.
 */
using UnityEngine;
using System.Collections;

public class AniBut : MonoBehaviour
{
        /// <summary>
        /// Sprite names that setOn and setOff write into both sprites at once.
        /// </summary>
        private const string onStr = "on";
        private const string offStr = "off";

        public UISprite UnSprite;

        public UISprite SeSprite;

        public UISprite Title;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Tints both sprites gray and shows the selected one, but starts no pulse; butShowWhite is
        /// the same with white.
        /// </summary>
        public void butShowGray()
        {
                SeSprite.color = Color.gray;
                UnSprite.color = Color.gray;

                SeSprite.gameObject.SetActive(true);
                UnSprite.gameObject.SetActive(false);
        }

        public void butShowWhite()
        {
                SeSprite.color = Color.white;
                UnSprite.color = Color.white;

                SeSprite.gameObject.SetActive(true);
                UnSprite.gameObject.SetActive(false);
        }

        public void butShowOnly()
        {
                SeSprite.gameObject.SetActive(true);
                UnSprite.gameObject.SetActive(false);
        }

        /// <summary>
        /// Swaps to the unselected sprite but leaves any running pulse and the current scale
        /// untouched.
        /// </summary>
        public void butHideOnly()
        {
                SeSprite.gameObject.SetActive(false);
                UnSprite.gameObject.SetActive(true);
        }

        /// <summary>
        /// Shows the selected sprite and starts the endless pulse; butShow does exactly the same.
        /// </summary>
        public void butActive()
        {
                SeSprite.gameObject.SetActive(true);
                UnSprite.gameObject.SetActive(false);

                scaleToAni(base.gameObject, true, base.gameObject);
        }

        public void butGray()
        {
                SeSprite.color = Color.gray;
                UnSprite.color = Color.gray;
        }

        public void butWhite()
        {
                SeSprite.color = Color.white;
                UnSprite.color = Color.white;
        }


        /// <summary>
        /// Pausing first halts the pulse chain, since a paused tween does not complete and so does
        /// not call AnimationScaleEnd again; the 0.1 s tween then returns the scale to 1.
        /// </summary>
        public void butUnActive()
        {
                SeSprite.gameObject.SetActive(false);
                UnSprite.gameObject.SetActive(true);

                iTween.Pause(gameObject);
                this.toNormalSize(gameObject);
        }

        public void butShow()
        {
                SeSprite.gameObject.SetActive(true);
                UnSprite.gameObject.SetActive(false);

                scaleToAni(base.gameObject, true, base.gameObject);
        }

        /// <summary>
        /// Unlike butHideOnly, this hides both sprites, then stops the pulse the same way as
        /// butUnActive.
        /// </summary>
        public void butHide()
        {
                SeSprite.gameObject.SetActive(false);
                UnSprite.gameObject.SetActive(false);

                iTween.Pause(gameObject);
                toNormalSize(gameObject);
        }

        public void butAni()
        {
                scaleToAni(base.gameObject, true, base.gameObject);
        }

        public void butUnAni()
        {
                iTween.Pause(gameObject);
                toNormalSize(gameObject);
        }

        /// <summary>
        /// Builds a 0.5 s linear iTween scale. With isbig true it targets (1.05, 1.01, 1) and hands
        /// "true" to the completion callback; otherwise it targets (0.95, 0.99, 1) with "false".
        /// iTween calls AnimationScaleEnd by name on constGameObject when the tween ends.
        /// </summary>
        private void scaleToAni(GameObject gameObject, bool isbig,GameObject constGameObject)
        {
                Hashtable tScaleHt = new Hashtable();
                tScaleHt.Add("time", 0.5);
                tScaleHt.Add("looptype", iTween.LoopType.none);
                tScaleHt.Add("easeType", iTween.EaseType.linear);
                tScaleHt.Add("oncomplete", "AnimationScaleEnd");
                if (isbig)
                {
                        tScaleHt.Add("x", 1.05);
                        tScaleHt.Add("y", 1.01);
                        tScaleHt.Add("z", 1);
                        tScaleHt.Add("oncompleteparams", "true");
                }
                else
                {
                        tScaleHt.Add("x", 0.95);
                        tScaleHt.Add("y", 0.99);
                        tScaleHt.Add("z", 1);
                        tScaleHt.Add("oncompleteparams", "false");
                }
                tScaleHt.Add("oncompletetarget", constGameObject);
                iTween.ScaleTo(gameObject, tScaleHt);
        }

        /// <summary>
        /// Starts the opposite tween to the one that just ended. After a grow to 1.05 ("true") it
        /// shrinks to 0.95, then grows again, and so on until paused.
        /// </summary>
        void AnimationScaleEnd(string _value)
        {
                if (_value == "true")
                {
                        scaleToAni(base.gameObject, false, base.gameObject);
                }
                else
                {
                        scaleToAni(base.gameObject, true, base.gameObject);
                }
        }

        /// <summary>
        /// Sets no completion callback, so reaching unit scale does not restart the pulse.
        /// </summary>
        private void toNormalSize(GameObject gameObject)
        {
                Hashtable tScaleHt = new Hashtable();
                tScaleHt.Add("time", 0.1);
                tScaleHt.Add("looptype", iTween.LoopType.none);
                tScaleHt.Add("easeType", iTween.EaseType.linear);
                tScaleHt.Add("x", 1);
                tScaleHt.Add("y", 1);
                tScaleHt.Add("z", 1);
                iTween.ScaleTo(gameObject, tScaleHt);
        }

		public void setOn(){
			UnSprite.spriteName = onStr;
			SeSprite.spriteName = onStr;
		}

		public void setOff(){
			UnSprite.spriteName = offStr;
			SeSprite.spriteName = offStr;
		}
}
