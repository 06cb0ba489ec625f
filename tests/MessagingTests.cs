/*
 * Checks the telegram dispatcher, the entity registry it delivers through, and the notification
 * center. Receivers register under an id with EntityManager and record every telegram handed to
 * HandleMessage. DispatchMessage delivers a zero-delay telegram at once and queues the rest until
 * DispatchDelayedMessages finds them due on the stepped host clock. Notifications go to observers
 * by name and carry their object and user info.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

class Receiver : BaseGameEntity
{
	public List<Telegram> Got = new List<Telegram>();

	public void Register(long id)
	{
		SetID(id);
		EntityManager.Instance.RegisterEntity(this);
	}

	public override bool HandleMessage(Telegram msg)
	{
		Got.Add(msg);
		return true;
	}
}

public class MessagingTests
{
	public MessagingTests()
	{
		TestHost.Reset();
		// The registry is a singleton, so ids left over from earlier tests are cleared first.
		EntityManager.Instance.Reset();
	}

	static Receiver NewReceiver(long id)
	{
		Receiver receiver = new GameObject("entity").AddComponent<Receiver>();
		receiver.Register(id);
		return receiver;
	}

	[Fact]
	public void ZeroDelayTelegramIsHandledAtOnce()
	{
		Receiver receiver = NewReceiver(101);
		IList extra = new ArrayList { "hp", 5 };

		// The arguments are delay, sender id, receiver id, message and extra info; the extra list
		// arrives as the very same object.
		MessageDispatcher.Instance.DispatchMessage(0, 7, 101, 42, extra);

		Assert.Single(receiver.Got);
		Assert.Equal(42, receiver.Got[0].mMsg);
		Assert.Equal(7, receiver.Got[0].mSender);
		Assert.Same(extra, receiver.Got[0].mExtraInfo);
	}

	/// <summary>
	/// The telegrams are sent out of order. The 1.0 s one is delivered at 1.2 s and the 2.0 s one
	/// at 2.2 s, and a second dispatch call in the same frame delivers nothing twice.
	/// </summary>
	[Fact]
	public void DelayedTelegramsArriveInDispatchTimeOrderOnceDue()
	{
		Receiver receiver = NewReceiver(102);
		MessageDispatcher.Instance.DispatchMessage(2.0, 0, 102, 2);
		MessageDispatcher.Instance.DispatchMessage(1.0, 0, 102, 1);

		TestHost.Run(0.5f);
		MessageDispatcher.Instance.DispatchDelayedMessages();
		Assert.Empty(receiver.Got);

		TestHost.Run(0.7f);
		MessageDispatcher.Instance.DispatchDelayedMessages();
		Assert.Equal(new[] { 1 }, receiver.Got.ConvertAll(t => t.mMsg));

		TestHost.Run(1.0f);
		MessageDispatcher.Instance.DispatchDelayedMessages();
		MessageDispatcher.Instance.DispatchDelayedMessages();
		Assert.Equal(new[] { 1, 2 }, receiver.Got.ConvertAll(t => t.mMsg));
	}

	[Fact]
	public void TelegramToUnknownIdReachesNobody()
	{
		Receiver receiver = NewReceiver(103);

		// Both the immediate and the queued telegram for the unregistered id 999 are dropped
		// without reaching 103.
		MessageDispatcher.Instance.DispatchMessage(0, 103, 999, 1);
		MessageDispatcher.Instance.DispatchMessage(0.5, 103, 999, 2);
		TestHost.Run(1.0f);
		MessageDispatcher.Instance.DispatchDelayedMessages();

		Assert.Empty(receiver.Got);
	}

	/// <summary>
	/// Registering a second entity under 104 replaces the first in lookups, and removing it leaves
	/// the id empty. A bare State's OnMessage reports the telegram as unhandled.
	/// </summary>
	[Fact]
	public void EntityManagerReplacesAndRemovesById()
	{
		Receiver first = NewReceiver(104);
		Receiver second = NewReceiver(104);
		Assert.Same(second, EntityManager.Instance.GetEntityFromID(104));
		Assert.Equal(104, first.ID);

		EntityManager.Instance.RemoveEntity(second);
		Assert.Null(EntityManager.Instance.GetEntityFromID(104));
		Assert.False(new State<Receiver>().OnMessage(first, new Telegram(0, 0, 104, 1, null)));
	}

	[Fact]
	public void NotificationReachesObserversWithObjectAndUserInfo()
	{
		List<Notification> got = new List<Notification>();
		object observer = new object();
		Dictionary<string, object> info = new Dictionary<string, object> { { "gold", 10 } };
		NotificationCenter.DefaultCenter().AddObserver(observer, n => got.Add(n), "Buy");

		NotificationCenter.DefaultCenter().PostNotification("Buy", "shop", info);

		Assert.Single(got);
		Assert.Equal("shop", got[0].Object);
		Assert.Same(info, got[0].UserInfo);
		NotificationCenter.DefaultCenter().RemoveObserver(observer);
	}

	/// <summary>
	/// RemoveObserver without a name drops every name for that observer; with a name it drops only
	/// that one. That leaves only one's B handler.
	/// </summary>
	[Fact]
	public void RemoveObserverStopsAllNamesOrOne()
	{
		List<string> got = new List<string>();
		object all = new object();
		object one = new object();
		NotificationCenter center = NotificationCenter.DefaultCenter();
		center.AddObserver(all, n => got.Add("all:" + n.Object), "A");
		center.AddObserver(all, n => got.Add("all:" + n.Object), "B");
		center.AddObserver(one, n => got.Add("one:" + n.Object), "A");
		center.AddObserver(one, n => got.Add("one:" + n.Object), "B");

		center.RemoveObserver(all);
		center.RemoveObserver(one, "A");
		center.PostNotification("A", "a");
		center.PostNotification("B", "b");

		Assert.Equal(new[] { "one:b" }, got);
		center.RemoveObserver(one);
	}
}
