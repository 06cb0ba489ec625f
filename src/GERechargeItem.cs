/*
 * Holds the UI widgets of one recharge list item and switches its frame between two looks.
 */
using UnityEngine;

public class GERechargeItem : MonoBehaviour
{

        public UISprite ItemBG;
        
        public UILabel DiamondMulNum;

        public UILabel CoinMulNum1;

        public UILabel DonatorMulNum;
        
        public UISprite DonatorIcon;

        public UISprite HotTag;

        /// <summary>
        /// The frame "frame2" plus the visible icon mark an item with a donator bonus; NoDonator
        /// reverts both.
        /// </summary>
        public void HaveDonator()
        {
                ItemBG.spriteName = "frame2";
                DonatorIcon.gameObject.SetActive(true);
        }

        public void NoDonator()
        {
                ItemBG.spriteName = "frame1";
                DonatorIcon.gameObject.SetActive(false);
        }
}
