/*
 * Base for MonoBehaviour entities that carry a long ID and can answer Telegram messages. Each ID
 * is recorded in a static list shared by every subclass.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BaseGameEntity : MonoBehaviour
{
        private long mID;
        static List<long> msIDList = new List<long>();

        /// <summary>
        /// A duplicate ID only logs a warning; the entity still takes it, so two entities can share
        /// one ID.
        /// </summary>
        protected void SetID(long val)
        {
                if (msIDList.Contains(val))
                {
                        Debug.LogWarning("FSM Error: id " + val + " is already exist in ID List");
                        mID = val;
                        return;
                }

                msIDList.Add(val);
                mID = val;
        }

        public long ID
        {
                get
                {
                        return mID;
                }
        }

        protected BaseGameEntity()
        {

        }

        public virtual bool HandleMessage(Telegram msg)
        {
                return false;
        }
}
