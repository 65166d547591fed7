namespace DorsaVo.Common.Interface
{
	using System;
	using System.ComponentModel;
	using System.Reflection;




	/// <summary>
	/// Holds subscriber information for a class and can fire an event to them.
	/// </summary>
	internal class EventSubscriberInfo
	{
		/// <summary>
		/// Built only for background subscribers, and null otherwise.
		/// </summary>
		private readonly EventBrokerEventHandler delegateForAsync;
		private readonly EventBrokerEventInfo eventInfo;
		private readonly ILogger logger;

		/// <summary>
		/// Initializes a new instance of the EventSubscriberInfo class.
		/// </summary>
		/// <param name="evInfo"></param>
		/// <param name="methodInfo"></param>
		/// <param name="objectRef"></param>
		/// <param name="topicName"></param>
		public EventSubscriberInfo(EventBrokerEventInfo evInfo, string topicName, object objectRef, bool isBackground, MethodInfo methodInfo, ILogger logger)
			: this(evInfo, topicName, objectRef, logger)
		{
			this.IsBackground = isBackground;
			this.MethodInfo = methodInfo;
			if ( this.IsBackground )
			{
				// The delegate is bound to the strong target at construction. The background
				// delegate therefore keeps the subscriber alive even though ObjectRef is weak.
				this.delegateForAsync = Delegate.CreateDelegate(typeof(EventBrokerEventHandler), objectRef, methodInfo) as EventBrokerEventHandler;
			}
		}

		/// <summary>
		/// Initializes a new instance of the EventSubscriberInfo class.
		/// </summary>
		/// <param name="evInfo"></param>
		/// <param name="topicName"></param>
		/// <param name="objectRef"></param>
		public EventSubscriberInfo(EventBrokerEventInfo evInfo, string topicName, object objectRef, ILogger logger)
			: this(evInfo, topicName, logger)
		{
			// A weak reference lets foreground subscribers be collected, and a dead target is
			// pruned on the next fire.
			this.ObjectRef = new WeakReference(objectRef);
		}

		/// <summary>
		/// Initializes a new instance of the EventSubscriberInfo class.
		/// </summary>
		/// <param name="topicName"></param>
		/// <param name="eventInfo"></param>
		public EventSubscriberInfo(EventBrokerEventInfo eventInfo, string topicName, ILogger logger)
			: this(logger)
		{
			this.eventInfo = eventInfo;
			this.TopicName = topicName;
		}

		/// <summary>
		/// Initializes a new instance of the EventSubscriberInfo class.
		/// </summary>
		/// <param name="logger"></param>
		private EventSubscriberInfo(ILogger logger)
		{
			this.ObjectRef = null;
			this.IsBackground = false;
			this.logger = logger;
		}

		/// <summary>
		/// Gets or sets whether we are a background subscriber.
		/// </summary>
		public bool IsBackground
		{ get; set; }

		/// <summary>
		/// Gets or sets our method info.
		/// </summary>
		public MethodInfo MethodInfo
		{ get; set; }

		/// <summary>
		/// Gets or sets our weak class reference.
		/// </summary>
		private WeakReference ObjectRef
		{ get; set; }

		/// <summary>
		/// Gets our subscriber.
		/// </summary>
		public object Subscriber
		{
			get
			{
				// IsAlive is checked first, but Target may still become null right after. Callers
				// treat null as a dead subscriber.
				if ( false == this.ObjectRef.IsAlive )
				{
					return null;
				}
				return this.ObjectRef.Target;
			}
		}

		/// <summary>
		/// Gets or sets our topic name.
		/// </summary>
		private string topicName;
		public string TopicName
		{
			get { return this.topicName; }
			// Topic names are stored upper-cased, so a null value throws here.
			set { this.topicName = value.ToUpper(); }
		}

		/// <summary>
		/// Fires the event to our subscriber, in the background if requested.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="topicName"></param>
		/// <param name="args"></param>
		public bool OnPublisherFired(object sender, string topicName, EventBrokerArgs args)
		{
			//Make sure we still have listeners...
			if ( this.Subscriber == null )
			{
				// Dead subscribers remove themselves during a fire, which changes the invocation
				// list for later fires but not the current one.
				this.eventInfo.RemoveSubscriber(this);
				return true;
			}

			//Determine whether we run in a background thread...
			if ( this.IsBackground )
			{
				//Fire in a background thread...
				AsyncFire invokeDelegate = new AsyncFire(InvokeDelegate);
				// The delegate's BeginInvoke runs on the thread pool, and Cleanup closes the wait
				// handle without calling EndInvoke.
				IAsyncResult asyncResult = invokeDelegate.BeginInvoke(this.delegateForAsync, new object[] { sender, topicName, args }, Cleanup, null);
			}
			else
			{
				try
				{
					//Fire in the foreground thread...
					object returnObject = this.MethodInfo.Invoke(this.Subscriber, new object[] { sender, topicName, args });

					// A non-bool or null return is treated as true.
					if ( returnObject is bool )
					{
						return (bool)returnObject;
					}
				}
				catch ( Exception ex )
				{
					if ( this.logger != null )
					{
						this.logger.LogException("Problem invoking event subscriber, removing subscriber!", ex, LoggerLevel.Error);
					}

					// Any exception from a foreground subscriber unsubscribes it permanently.
					this.eventInfo.RemoveSubscriber(this);

					return true;
				}
			}

			return true;
		}

		/// <summary>
		/// Called to cleanup.
		/// </summary>
		private void Cleanup(IAsyncResult asyncResult)
		{
			// Releases the wait handle from the async call.
			asyncResult.AsyncWaitHandle.Close();
		}

		/// <summary>
		/// Invokes the delegate on a background thread...
		/// </summary>
		/// <param name="delegateToInvoke"></param>
		/// <param name="args"></param>
		private void InvokeDelegate(Delegate delegateToInvoke, params object[] args)
		{
			//If the target is synchronized and requires an Invoke, do it now...
			ISynchronizeInvoke si = delegateToInvoke.Target as ISynchronizeInvoke;
			// Marshals to the target's thread for UI-bound subscribers, and errors there are
			// logged when a logger exists, otherwise rethrown on the pool thread.
			if ( si != null && si.InvokeRequired )
			{
				try
				{
					object returnObject = si.Invoke(delegateToInvoke, args);
				}
				catch ( Exception ex )
				{
					if ( this.logger != null )
					{
						this.logger.LogException("Errors in encountered in subscriber event for topic", ex, LoggerLevel.Error);
					}
					else
					{
						throw;
					}
				}
			}
			else
			{
				//Execute this thing and don't expect any return...
				object returnObject = delegateToInvoke.DynamicInvoke(args);
			}
		}
	}
}
