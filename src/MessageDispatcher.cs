using UnityEngine;

/// <summary>
/// Singleton, created on first access to Instance. Delayed telegrams wait in mPriorityQ until
/// DispatchDelayedMessages finds them due.
/// </summary>
public class MessageDispatcher
{
	public const bool SHOW_LOG = false;

	private PriorityQueue<Telegram> mPriorityQ;

	private static MessageDispatcher msInstance;
	public static readonly int SEND_MSG_IMMADEIATELY = 0;

	// constructor
	private MessageDispatcher()
	{
		mPriorityQ = new PriorityQueue<Telegram>();
	}

	private void Discharge(BaseGameEntity pReceiver, Telegram msg)
	{
		// The return value is ignored, so an unhandled telegram is simply dropped.
		if (!pReceiver.HandleMessage(msg))
		{
			//telegram could not be handled
		}
	}

	public static MessageDispatcher Instance
	{
		get
		{
			if (msInstance == null)
			{
				msInstance = new MessageDispatcher();
			}

			return msInstance;
		}
	}

	public void DispatchMessage(double delay,
					   long sender,
					   long receiver,
					   int msg,
					   System.Collections.IList extraInfo = null)
	{
		BaseGameEntity pReceiver = EntityManager.Instance.GetEntityFromID(receiver);
		BaseGameEntity pSender = EntityManager.Instance.GetEntityFromID(sender);

		// With no receiver, nothing is sent or queued, whether or not there is a delay.
		if (pReceiver == null)
		{
			Debug.LogWarning("No Receiver with ID of " + receiver + " found !");

			return;
		}

		//create the telegram
		Telegram telegram = new Telegram(0, sender, receiver, msg, extraInfo);

		// if there is no delay, route telegram immediately
		if (delay <= 0.0f)
		{
			//send the telegram to the recipient
			Discharge(pReceiver, telegram);
		}

		//else calculate the time when the telegram should be dispatched
		else
		{
			// realtimeSinceStartup ignores Time.timeScale, so delays count real seconds even while
			// the game is paused. Example: delay 2.5 at time 10.0 gives a dispatch time of 12.5.
			double currentTime = Time.realtimeSinceStartup;

			telegram.mDispatchTime = currentTime + delay;

			//and put it in the queue
			mPriorityQ.Enqueue(telegram);
		}
	}

	//----------- DispatchDelayedMessages -----------------------------------------
	//
	//  This function dispatches any telegrams with a timestamp that has
	//  expired. Any dispatched telegrams are removed from the queue
	//-----------------------------------------------------------------------------
	public void DispatchDelayedMessages()
	{
		// Only the front of the queue is checked. The loop stops at the first telegram not yet due
		// or stamped with a time of zero or less.
		double CurrentTime = Time.realtimeSinceStartup;

		//now peek at the queue to see if any telegrams need dispatching.
		//remove all telegrams from the front of the queue that have gone
		//past their sell by date
		while (!mPriorityQ.Empty() && (mPriorityQ.Peek().mDispatchTime < CurrentTime) &&
			   (mPriorityQ.Peek().mDispatchTime > 0))
		{
			//read the telegram from the front of the queue
			Telegram telegram = mPriorityQ.Peek();

			// The receiver is looked up again at delivery. If it has gone, the telegram is still
			// removed.
			BaseGameEntity pReceiver = EntityManager.Instance.GetEntityFromID(telegram.mReceiver);

			//send the telegram to the recipient
			if (pReceiver != null)
			{
				Discharge(pReceiver, telegram);
			}

			//remove it from the queue
			mPriorityQ.Dequeue();
		}//end while
	}
}
