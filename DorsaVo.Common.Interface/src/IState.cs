namespace DorsaVo.Common.Interface
{
    using System;
    using System.Collections;

    /// <summary>
    /// this function is used for object creation and is used only when state is created and filler function is provided
    /// </summary>
    /// <returns> create the object to be put in state store which expires after specified duration of time</returns>
    public delegate object StateFiller();

    /// <summary>
    /// Interface for persisted state set/get functionalities
    /// </summary>
    public interface IState
    {
        /// <summary>
        /// Determines whether the persisted STATE contains the specified state.
        /// </summary>
        /// <param name="name">The name of the state.</param>
        /// <returns>
        ///     <c>true</c> if the persisted STATE contains the specified state; otherwise, <c>false</c>.
        /// </returns>
        bool Contains(string name);

        /// <summary>
        /// Returns the object to lock on while changing the named state, so callers on other
        /// threads share one lock per name.
        /// </summary>
        object GetLock(string name);

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <param name="name">The name of the state.</param>
        object GetState(string name);

        /// <summary>
        /// Returns the named state converted to T.
        /// </summary>
        T GetState<T>(string name);

        /// <summary>
        /// Gets the static state list.
        /// NOTE: We haven't have problems locking it yet, thats why no logic to lock.
        /// </summary>
        IList GetStateList();

        /// <summary>
        /// Gets a threaded state specific to the thread.  This is useful where this is threaded processing in
        /// an application and you need state information for that thread that won't conflict with other threads
        /// from interferring with it.
        /// </summary>
        T GetThreadedState<T>(string name);

        /// <summary>
        /// Adds one to a stored int state; the value must already be an int.
        /// </summary>
        void IncrementInt(string name);

        void RemoveState(string name);

        /// <summary>
        /// Typed version of SetState without expiry.
        /// </summary>
        void SetGenericState<T>(string name, T value);

        /// <summary>
        /// NOTE: if expire time is less than DateTime.Now, an exception is thrown.
        /// </summary>
        /// <param name="expiresAtTime">Note:  Note:  in local time not utc time.</param>
        void SetGenericState<T>(string name, T value, DateTime? expiresAtTime);

        /// <summary>
        /// Sets the state.
        /// </summary>
        /// <param name="name">The name of the state.</param>
        /// <param name="value">The value of the state.</param>
        void SetState(string name, object value);

        /// <summary>
        /// Sets the state.
        /// </summary>
        /// <param name="name"> The name of the state.</param>
        /// <param name="value"> The value of the state.</param>
        /// <param name="expiresAtTime"> The time at which the state will get expired and automatically removed.
        /// Note:  in local time not utc time.</param>
        void SetState(string name, object value, DateTime? expiresAtTime);

        /// <summary>
        /// Sets the state for expiration if needed.
        /// </summary>
        /// <param name="name"> The name of the state.</param>
        /// <param name="value"> The value of the state</param>
        /// <param name="filler"> object creation funcation used for state STORE is different</param>
        /// <param name="expiresInterval"> The time interval after which the state will get expired and automatically removed.</param>
        void SetState(string name, object value, StateFiller filler, TimeSpan expiresInterval);

        /// <summary>
        /// Sets the state and provides a filler routine to determine value (for rooms and workstations, this is not really needed, for
        /// a custom implementation this is needed.)
        /// </summary>
        /// <param name="expiresAtTime">Note:  in local time not utc time.</param>
        void SetState(string name, object value, StateFiller filler, TimeSpan expiresInterval, DateTime? expiresAtTime);


        /// <summary>
        /// Sets a threaded state.  This is state that is specific to threads.  For example, if you have a background
        /// thread that processes some work, you can set special information in a threaded state that is only available
        /// on that thread.
        /// </summary>
        void SetThreadedState(string name, object value);

        /// <summary>
        /// Sets the threaded state with an expires at time.
        /// </summary>
        /// <param name="expiresAtTime">Expires the threaded state when the current time on the CLR meets the time in this parameter.
        /// Expiration means another call to GetThreadedState will return the default value of that type.  Note:  in local time not utc time.</param>
        void SetThreadedState(string name, object value, DateTime? expiresAtTime);

        /// <summary>
        /// Note this is a flexible version, that requires reflection.
        /// </summary>
        void ThreadedIncrementInt(string name);
    }
}
