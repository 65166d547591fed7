namespace DorsaVo.Common.Interface
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;




	/// <summary>
	/// Holds all subscribers for a specific event.
	/// </summary>
	internal class EventBrokerEventInfo
	{
		/// <summary>
		/// Initializes a new instance of the EventBrokerEventInfo class.
		/// </summary>
		public EventBrokerEventInfo()
		{
			// Subscribers and the delegate chain are kept side by side, and AddSubscriber and
			// RemoveSubscriber change both together.
			this.Subscribers = new List<EventSubscriberInfo>();
			this.eventHandler = null;
		}

		/// <summary>
		/// Holds the event handler.
		/// </summary>
		private event EventBrokerEventHandler eventHandler;

		/// <summary>
		/// The handler is reachable through this event as well as AddSubscriber, but handlers added
		/// here are not tracked in Subscribers.
		/// </summary>
		public event EventBrokerEventHandler EventBrokerEvent
		{
			add { eventHandler += value; }
			remove { eventHandler -= value; }
		}

		/// <summary>
		/// Gets our event handler.
		/// </summary>
		public EventBrokerEventHandler EventHandler
		{ get { return eventHandler; } }

		/// <summary>
		/// Gets our subscribers.
		/// </summary>
		public List<EventSubscriberInfo> Subscribers
		{ get; private set; }

		/// <summary>
		/// Adds a subscriber.
		/// </summary>
		/// <param name="topicName"></param>
		/// <param name="objectRef"></param>
		/// <param name="isBackground"></param>
		/// <param name="methodInfo"></param>
		/// <param name="logger"></param>
		public EventSubscriberInfo AddSubscriber(string topicName, object objectRef, bool isBackground, MethodInfo methodInfo, ILogger logger)
		{
			EventSubscriberInfo subscriberInfo = new EventSubscriberInfo(this, topicName, objectRef, isBackground, methodInfo, logger);
			// The delegate is hooked before the list entry is added, and RemoveSubscriber undoes
			// both steps.
			this.eventHandler += subscriberInfo.OnPublisherFired;
			this.Subscribers.Add(subscriberInfo);
			return subscriberInfo;
		}

		/// <summary>
		/// Removes a subscriber.
		/// </summary>
		/// <param name="subscriberInfo"></param>
		public void RemoveSubscriber(EventSubscriberInfo subscriberInfo)
		{
			// Removing a subscriber that is not present leaves the delegate and the list
			// unchanged.
			this.eventHandler -= subscriberInfo.OnPublisherFired;
			bool removed = this.Subscribers.Remove(subscriberInfo);
		}

		/// <summary>
		/// Removes a subscriber for the specified topic.
		/// </summary>
		/// <param name="isBackground"></param>
		/// <param name="methodInfo"></param>
		/// <param name="objectRef"></param>
		/// <param name="topicName"></param>
		public void RemoveSubscriber(string topicName, object objectRef, bool isBackground, MethodInfo methodInfo)
		{
			// A match needs all four to agree: background flag, topic ignoring case, method name
			// only (not signature), and the same live target instance. Only the first match is
			// removed.
			foreach ( EventSubscriberInfo subscriber in this.Subscribers )
			{
				if ( isBackground != subscriber.IsBackground )
				{
					continue;
				}

				if ( 0 != string.Compare(topicName, subscriber.TopicName, true) )
				{
					continue;
				}

				if ( methodInfo.Name != subscriber.MethodInfo.Name )
				{
					continue;
				}

				// This is a reference comparison, and a subscriber whose target has been collected
				// reads as null here.
				if ( objectRef != subscriber.Subscriber )
				{
					continue;
				}

				// The break is required: RemoveSubscriber changes the list being enumerated, and
				// carrying on would throw.
				this.RemoveSubscriber(subscriber);
				break;
			}
		}

		/// <summary>
		/// Fires the event for this event.
		/// </summary>
		/// <param name="sender">The sender of the publication.</param>
		/// <param name="topicName">The topic to publish information about.</param>
		/// <param name="args">The event details to publish.</param>
		public void Fire(object sender, string topicName, EventBrokerArgs args)
		{
			//Our delegate handles the event subscriptions by individual topic and are run either synchronously or asynchronously (i.e., background threads)...
			if ( this.EventHandler != null )
			{
				// Each subscriber's OnPublisherFired runs in order on the calling thread, and
				// background subscribers then hand off their own work.
				this.EventHandler(sender, topicName, args);
			}
		}
	}
}
