/*
 * Routes named topics from publishers to subscriber methods through one process-wide broker.
 * Register scans an object's public methods for EventSubscriberAttribute and adds each one as a
 * subscriber under its topic's EventBrokerEventInfo. Fire looks up or creates that entry and hands
 * it the sender, topic and arguments. Topic names are upper-cased before every lookup, so matching
 * ignores case. Log and LogException wrap a LogMessageInfo and fire the LogMessage topic, and
 * Unregister walks the same attributes to remove subscribers.
 */
namespace DorsaVo.Common.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    internal delegate void AsyncFire(Delegate del, Object[] args);
    
    public class EventBroker
    {
        /// <summary>
        /// Singleton instance, created on first access to Events.
        /// </summary>
        private static EventBroker events;
        private EventBroker()
        { }

        static EventBroker()
        { }

        private Dictionary<string, EventBrokerEventInfo> Dictionary
        {
            get; set;
        }

        public Boolean Enabled
        {
            get; set;
        }

        /// <summary>
        /// The first access creates the broker with an empty topic dictionary and Enabled set to
        /// true, so a newly created broker fires at once.
        /// </summary>
        public static EventBroker Events
        {
            get
            {
                if (events == null)
                {
                    events = new EventBroker();
                    events.Dictionary = new Dictionary<string, EventBrokerEventInfo>();
                    events.Enabled = true;
                }

                return events;
            }
        }

        /// <summary>
        /// Read when each subscriber is registered and passed to AddSubscriber. A logger assigned
        /// later is not handed to subscribers that are already registered.
        /// </summary>
        public ILogger Logger
        {
            get;
            set;
        }

        /// <summary>
        /// Fires with a null sender and arguments wrapping null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire(string topicName)
        {
            Fire(null,topicName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire(object sender, string topicName)
        {
            Fire(sender, topicName, new EventBrokerArgs(null));
        }

        /// <summary>
        /// A null or empty topic throws even while the broker is disabled, because that check runs
        /// before Enabled is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire(object sender, string topicName, EventBrokerArgs args)
        {
            if (string.IsNullOrEmpty(topicName))
            {
                throw new ArgumentNullException("topicName");
            }

            // Don't do anything until it's turned on.
            if (!Events.Enabled)
            {
                return;
            }

            // With createIfEmpty true an entry is always returned. Firing a topic that has no
            // subscribers therefore adds an empty entry for it.
            EventBrokerEventInfo eventInfo = FindTopicEntry(topicName, true);

            if (eventInfo != null)
            {
                eventInfo.Fire(sender, topicName, args);
            }
        }

        public static void Log(string message, LoggerLevel loggerLevel)
        {
            // Frame 1 skips this method, so the log records the method that called Log, with file
            // and line details when symbols are available.
            StackFrame frame = new StackFrame(1, true);

            Fire(null, EventTopicNames.LogMessage, new EventBrokerArgs(new LogMessageInfo(message, frame, loggerLevel, true)));
        }

        public static void Log(string message, LoggerLevel loggerLevel, bool checkEnabled)
        {
            // 1 skipped because it is a method of Log
            StackFrame frame = new StackFrame(1, true);

            Fire(null, EventTopicNames.LogMessage, new EventBrokerArgs(new LogMessageInfo(message, frame, loggerLevel, checkEnabled)));

        }

        public static void LogException(string message, Exception exception)
        {
            LogException(message, exception, LoggerLevel.Fatal);
        }

        public static void LogException(string message, Exception exception, LoggerLevel loggerLevel)
        {
            // The exception form records no stack frame of the caller, only the exception itself.
            Fire(null, EventTopicNames.LogMessage, new EventBrokerArgs(new LogMessageInfo(message, exception, loggerLevel)));
        }

        public static void Register(Object objectToRegister)
        {
            if(objectToRegister == null)
            {
                throw new ArgumentNullException("objectToRegister");
            }

            Type t = objectToRegister.GetType();

            // GetMethods returns public methods only, including inherited ones, so non-public
            // methods with the attribute are never subscribed.
            MethodInfo[] methodInfoArray = t.GetMethods();

            foreach(MethodInfo methodInfo in methodInfoArray)
            {
                RegisterSubscribers(objectToRegister, methodInfo);
            }
        }

        public static void Unregister(Object objectToUnregister)
        {
            if(objectToUnregister == null)
            {
                throw new ArgumentNullException("objectToUnregister");
            }

            Type t = objectToUnregister.GetType();

            MethodInfo[] methodInfoArray = t.GetMethods();

            foreach(MethodInfo methodInfo in methodInfoArray)
            {
                UnregisterSubscribers(objectToUnregister, methodInfo);
            }
        }

        private static EventBrokerEventInfo FindTopicEntry(string topicName, Boolean createIfEmpty)
        {
            // ToUpper uses the current culture, and both registering and firing go through this
            // method, so they normalize names the same way.
            topicName = topicName.ToUpper();
            EventBrokerEventInfo rc;
            EventBrokerEventInfo eventInfo = null;
            // The dictionary is not safe for concurrent use, so this lock makes the lookup and the
            // insert one step and keeps two threads from adding the same topic.
            lock (Events.Dictionary)
            {
            if(!Events.Dictionary.TryGetValue(topicName, out eventInfo))
            {

                if(createIfEmpty)
                {
                    rc = new EventBrokerEventInfo();
                    Events.Dictionary.Add(topicName, rc);
                }
                else
                {
                    rc = null;
                }
            }
            else
            {
                rc = eventInfo;
            }
            }

            return rc;
        }

        /// <summary>
        /// A method can carry several attributes, because AllowMultiple is true, and it is
        /// subscribed once per topic named.
        /// </summary>
        private static void RegisterSubscribers(object objectToRegister, MethodInfo methodInfo)
        {
            // Get all the attributes of this method
            object[] attributes = methodInfo.GetCustomAttributes(typeof(EventSubscriberAttribute), true);

            foreach(object att in attributes)
            {
                // If the method has the EventSubscriber attribute
                   
                EventSubscriberAttribute a = att as EventSubscriberAttribute;
                

                // The "as" cast cannot yield null, because GetCustomAttributes was already
                // filtered to this attribute type.
                EventBrokerEventInfo e = FindTopicEntry(a.Topic, true);

                if(e != null)
                {
                    EventSubscriberInfo s = e.AddSubscriber(a.Topic, objectToRegister, a.IsBackground, methodInfo, Events.Logger);
                }
            }
        }

        private static void UnregisterSubscribers(object objectToUnregister, MethodInfo methodInfo)
        {
            // Get all the attributes of this method
            object[] attributes = methodInfo.GetCustomAttributes(typeof(EventSubscriberAttribute), true);

            foreach(object att in attributes)
            {
                // If the method has the EventSubscriber attribute
               
                EventSubscriberAttribute a = att as EventSubscriberAttribute;


                // This passes true, so unregistering a topic that was never registered still
                // creates an empty entry for it.
                EventBrokerEventInfo e = FindTopicEntry(a.Topic, true);

                if(e != null)
                {                    
                    e.RemoveSubscriber(a.Topic, objectToUnregister, a.IsBackground, methodInfo);
                }
            }        
        }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EventSubscriberAttribute : Attribute
    {
        /// <summary>
        /// IsBackground starts false and can be set as a named argument on the attribute.
        /// </summary>
        public EventSubscriberAttribute(string topicName)
        {
            Topic = topicName;
            IsBackground = false;
        }

        public Boolean IsBackground
        {
            get;
            set;
        }

        public string Topic
        {
            get;
            set;
        }
    }
}
