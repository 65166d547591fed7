using System;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Used to record information about event handlers registered with the <see cref="Control"/>.
    /// </summary>
    public class UxLayoutDisplayManagerEventHandlerInfo
    {
        /// <summary>
        /// Initialises a new instance of <see cref="UxLayoutDisplayManagerEventHandlerInfo"/>
        /// </summary>
        /// <param name="control">Control subscribed to the event.</param>
        /// <param name="eventInfo"><see cref="System.Reflection.EventInfo"/> obtained from 
        /// <see cref="Type.GetEvent(string)"/>.</param>
        /// <param name="eventHandlerType">Type of the event handler method (delegate).</param>
        /// <param name="eventHandler">Event handler method (delegate).</param>
        public UxLayoutDisplayManagerEventHandlerInfo(Control control, System.Reflection.EventInfo eventInfo, Type eventHandlerType, System.Delegate eventHandler)
        {
            // Values are stored as given, with no null checks; UxLayoutDisplayManager later
            // matches Control by reference, EventInfo by event name and EventHandlerType by exact
            // type.
            this.Control = control;
            this.EventInfo = eventInfo;
            this.EventHandlerType = eventHandlerType;
            // This is the exact delegate that was added to the event, so it can be handed back to
            // RemoveEventHandler and compared with == when deregistering.
            this.EventHandler = eventHandler;
        }

        /// <summary>
        /// Gets/sets the event handler method (delegate).
        /// </summary>
        public System.Delegate EventHandler { get; set; }

        /// <summary>
        /// Gets/sets the type of the event handler method (delegate).
        /// </summary>
        public Type EventHandlerType { get; set; }

        /// <summary>
        /// Control subscribed to the event.
        /// </summary>
        public Control Control { get; set; }

        /// <summary>
        /// <see cref="System.Reflection.EventInfo"/> obtained from <see cref="Type.GetEvent(string)"/>.
        /// </summary>
        public System.Reflection.EventInfo EventInfo { get; set; }


    }
}
