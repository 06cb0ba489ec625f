/*
 * Carries one message between entity ids (its code, extra data and dispatch time) and compares
 * telegrams by that time alone.
 */
using System;
using System.Collections;

/// <summary>
/// A message between entities. Delayed telegrams are ordered by mDispatchTime, soonest first.
/// </summary>
public class Telegram : IComparable
{
        public double mDispatchTime;
        public long mSender;
        public long mReceiver;
        public int mMsg;
        public IList mExtraInfo;

        public Telegram(double dispatchTime, long sender, long receiver, int msg, IList extraInfo)
        {
                mDispatchTime = dispatchTime;
                mSender = sender;
                mReceiver = receiver;
                mMsg = msg;
                mExtraInfo = extraInfo;
        }

        public int CompareTo(object obj)
        {
                // Equal times compare as 0, which leaves their order to the sorter; a null or
                // non-Telegram obj throws instead of comparing.
                return mDispatchTime.CompareTo(((Telegram)obj).mDispatchTime);
        }
}
