using DorsaVo.Common.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Provides methods to register/de-register event
    /// handler methods with a control to call when the control or
    /// layout item are displayed.
    /// </summary>
    internal class UxLayoutDisplayManager
    {
        /// <summary>
        /// Gets the control display manager instance, if any exists.
        /// </summary>
        /// <param name="container">Container instance.</param>
        /// <returns><see cref="UxLayoutDisplayManager"/> instance for the specified container or null.</returns>
        internal static UxLayoutDisplayManager GetControlDisplayManager(Control container)
        {
            // The search result is disposable, so it is disposed before the manager is returned.
            using (var controlDisplayManagers = container.FindObjects<UxLayoutDisplayManager>())
            {
                if (controlDisplayManagers.Items.Count() > 0)
                {
                    // Single throws InvalidOperationException if the container holds more than one
                    // manager, so at most one manager per container is allowed.
                    return controlDisplayManagers.Items.Single();
                }
            }

            return null;
        }

        /// <summary>
        /// Gets registered <see cref="Delegate">event handler delegates</see> for the
        /// specified control, event name and event handler type.
        /// </summary>
        /// <param name="control">Control to obtain event information about.</param>
        /// <param name="eventName">Name of event to obtain event information for.</param>
        /// <param name="eventHandlerType">Event handler type derived from <see cref="Delegate"/> to obtain
        /// registered event information for.</param>
        /// <returns>Collection of <see cref="Delegate">event handlers</see> registered for the specified event, by
        /// the <see cref="UxLayoutDisplayManager"/>.</returns>
        internal static System.Collections.ObjectModel.Collection<Delegate> GetEventHandlers(Control control, string eventName, Type eventHandlerType)
        {
            var eventHandlers = new System.Collections.ObjectModel.Collection<Delegate>();

            UxLayoutDisplayManager controlDisplayManager;
            // Registrations are looked up on the manager of the control's direct parent, so after
            // a move to another parent the handlers are no longer found.
            if ((controlDisplayManager = GetControlDisplayManager(control.Parent)) != null)
            {
                foreach (var eventHandler in controlDisplayManager.EventHandlers)
                {
                    // The object cast forces a reference comparison of controls; the event is
                    // matched by name and the handler type by exact Type.
                    if ((object)eventHandler.Control == control
                        && eventHandler.EventInfo.Name == eventName
                        && eventHandler.EventHandlerType == eventHandlerType)
                    {
                        eventHandlers.Add(eventHandler.EventHandler);
                    }
                }
            }

            return eventHandlers;
        }

        /// <summary>
        /// Initialises a new instance of <see cref="UxLayoutDisplayManager"/>.
        /// </summary>
        public UxLayoutDisplayManager()
        {
            this.EventHandlers = new List<UxLayoutDisplayManagerEventHandlerInfo>();
        }

        /// <summary>
        /// Gets a list of registered <see cref="Delegate">event handlers</see> for <see cref="System.Reflection.EventInfo">events</see>.
        /// </summary>
        internal List<UxLayoutDisplayManagerEventHandlerInfo> EventHandlers { get; private set; }

        /// <summary>
        /// Registers an event handler for an event with the specified control.
        /// </summary>
        /// <param name="control">Control to register the event handler with.</param>
        /// <param name="eventName">Name of event to register event handler with.</param>
        /// <param name="eventHandlerType">Event handler method delegate type derived from <see cref="Delegate"/>.</param>
        /// <param name="eventHandler">Method delegate to register as an event handler.</param>
        internal void RegisterEventHandler(Control control, string eventName, Type eventHandlerType, Delegate eventHandler)
        {
            // GetEvent returns null for an unknown event name, and the next call then throws
            // before anything is recorded. Registering the same handler twice subscribes it twice
            // and adds two records.
            var eventInfo = control.GetType().GetEvent(eventName);

            // Register the event handler to fire the current event.
            eventInfo.AddEventHandler(control, eventHandler);

            // Record the registration, so that we know the handler should exist when deserialising.
            this.EventHandlers.Add(new UxLayoutDisplayManagerEventHandlerInfo(control, eventInfo, eventHandlerType, eventHandler));
        }

        /// <summary>
        /// De-registers all event handlers for a given event with the
        /// specified control.
        /// </summary>
        /// <param name="control">Control to de-register event handlers for.</param>
        /// <param name="eventName">Name of event to de-register event handlers for.</param>
        /// <param name="eventHandlerType">Event handler method delegate type derived from <see cref="Delegate"/>.</param>
        /// <param name="eventHandler">Event handler <see cref="Delegate"/> to de-register.</param>
        /// <param name="removeAllAppliedToEventHandlersOnControl">True to remove all event handlers
        /// specified by input parameters bind to any control, otherwise false - only for the specified
        /// <paramref name="control"/> instance.</param>
        internal void DeregisterEventHandler(Control control,
            string eventName,
            Type eventHandlerType,
            Delegate eventHandler,
            bool removeAllAppliedToEventHandlersOnControl)
        {

            // Only records holding an equal delegate match; the query is lazy and runs in the loop
            // below.
            var controlHandlers = this.EventHandlers.Where(e => (removeAllAppliedToEventHandlersOnControl || (object)e.Control == control)
                && e.EventInfo.Name == eventName
                && e.EventHandlerType == eventHandlerType
                && e.EventHandler == eventHandler);

            foreach (var controlHandler in controlHandlers)
            {
                // Unsubscribes once per matching record, so a handler registered twice is removed
                // twice.
                controlHandler.EventInfo.RemoveEventHandler(controlHandler.Control, eventHandler);
            }

            // Records are removed only after the loop, because changing the list while the lazy
            // query enumerates it would throw.
            if (removeAllAppliedToEventHandlersOnControl)
            {
                // Remove the records for any control.
                this.EventHandlers.RemoveAll(e =>
                    e.EventInfo.Name == eventName
                    && e.EventHandlerType == eventHandlerType
                    && e.EventHandler == eventHandler);
            }
            else
            {
                // Remove all handlers for specified control and event name.
                this.EventHandlers.RemoveAll(e => (object)e.Control == control
                                                 && e.EventInfo.Name == eventName
                                                 && e.EventHandlerType == eventHandlerType
                                                 && e.EventHandler == eventHandler);
            }
        }
    }
}
