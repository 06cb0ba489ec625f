/*
 * Same scale pulse as AniBut but without sprites. butActive starts a loop of 0.5 s tweens between
 * 1.05 and 0.95 on x and y. butUnActive stops the loop and eases back to 1 in 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class ScaleAniBut : MonoBehaviour
{

        public void butActive()
        {
                scaleToAni(base.gameObject, true, base.gameObject);
        }

        public void butUnActive()
        {
                // Pausing keeps the running tween from completing, so AnimationScaleEnd is not
                // called again.
                iTween.Pause(gameObject);
                this.toNormalSize(gameObject);
        }

        /// <summary>
        /// isbig picks the target, 1.05 or 0.95 on x and y with z kept at 1. It also picks the
        /// "true" or "false" string that iTween hands back to AnimationScaleEnd on constGameObject.
        /// </summary>
        private void scaleToAni(GameObject gameObject, bool isbig, GameObject constGameObject)
        {
                Hashtable tScaleHt = new Hashtable();
                tScaleHt.Add("time", 0.5);
                tScaleHt.Add("looptype", iTween.LoopType.none);
                tScaleHt.Add("easeType", iTween.EaseType.linear);
                tScaleHt.Add("oncomplete", "AnimationScaleEnd");
                if (isbig)
                {
                        tScaleHt.Add("x", 1.05);
                        tScaleHt.Add("y", 1.05);
                        tScaleHt.Add("z", 1);
                        tScaleHt.Add("oncompleteparams", "true");
                }
                else
                {
                        tScaleHt.Add("x", 0.95);
                        tScaleHt.Add("y", 0.95);
                        tScaleHt.Add("z", 1);
                        tScaleHt.Add("oncompleteparams", "false");
                }
                tScaleHt.Add("oncompletetarget", constGameObject);
                iTween.ScaleTo(gameObject, tScaleHt);
        }

        /// <summary>
        /// Alternates direction: "true" means a grow just ended, so a shrink starts, and any other
        /// value starts a grow.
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
}
