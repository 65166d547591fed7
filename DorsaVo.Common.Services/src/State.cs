/*
 * Keeps named values, each wrapped in a StateItem that holds its value, expiry, optional filler
 * and a per-name lock object. Every read first gives the filler a chance to refresh the value
 * through UpdateValue, then treats expired items as absent, and the single-value getters also
 * remove them. All writes reach the five-argument SetState, which the shorter overloads call with
 * no filler and no expiry. The Threaded variants wrap the plain methods in a lock on GetLock's
 * object.
 */
using System;
using System.Collections.Generic;

using DorsaVo.Common.Interface;
using System.Collections;

namespace DorsaVo.Common.Services
{
    /// <summary>
    /// Named values with optional expiry and an optional filler that refills a value when it is
    /// null or expired. The dictionary is locked only while GetLock adds a placeholder; the Threaded
    /// methods lock per name.
    /// </summary>
    public class State : IState
    {
        private Dictionary<string, StateItem> states;

        public State()
        {
            states = new Dictionary<string, StateItem>();
        }

        /// <summary>
        /// Returns false for a missing name and for an item still expired after UpdateValue,
        /// dropping the latter from the dictionary.
        /// </summary>
        public bool Contains(string name)
        {
            if (!states.ContainsKey(name)) return false;
            StateItem s;
            if (!states.TryGetValue(name, out s)) return false;
            UpdateValue(s);
            if (s.IsExpired)
            {
                bool removed = states.Remove(name);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a placeholder with a null value while the dictionary is locked, so concurrent first
        /// calls for a name end up with one item and one lock object. Later calls return that same
        /// object.
        /// </summary>
        public object GetLock(string name)
        {
            StateItem s;
            lock (states)
            {
                if (!states.TryGetValue(name, out s))
                {
                    s = new StateItem(name, null);
                    states.Add(name, s);
                }
            }
            return s.Lock;
        }

        /// <summary>
        /// A null value yields default(T) before the expiry test. The cast needs the exact stored
        /// type: an int stored and read as long throws InvalidCastException.
        /// </summary>
        public T GetState<T>(string name)
        {
            StateItem s;
            if (!states.TryGetValue(name, out s))
            {
                return default(T);
            }
            UpdateValue(s);
            if (s.Value == null) return default(T);
            if (s.IsExpired)
            {
                states.Remove(name);
                return default(T);
            }
            return (T)s.Value;
        }

        public object GetState(string name)
        {
            StateItem s;
            if (!states.TryGetValue(name, out s)) return null;
            UpdateValue(s);
            if (s.IsExpired)
            {
                states.Remove(name);
                return null;
            }
            return s.Value;
        }

        /// <summary>
        /// Lists the StateItem objects, not their values, skipping expired ones without removing
        /// them.
        /// </summary>
        public System.Collections.IList GetStateList()
        {
            List<StateItem> si = new List<StateItem>();
            foreach (StateItem s in states.Values)
            {
                UpdateValue(s);
                if (s.IsExpired)
                    continue;
                si.Add(s);
            }
            return si;
        }

        public T GetThreadedState<T>(string name)
        {
            lock (GetLock(name))
            {
                return this.GetState<T>(name);
            }
        }

        /// <summary>
        /// A missing or null value is first set to 0, so the first call stores 1, and a value of
        /// another type throws. SetState leaves an existing item's expiry and filler in place, so
        /// incrementing keeps them.
        /// </summary>
        public void IncrementInt(string name)
        {
            object obj = GetState(name);
            if (obj == null) SetGenericState<int>(name, 0);
            else
            {
                if (obj.GetType() != typeof(int))
                    throw new InvalidOperationException(string.Format("Attempted to increment state '{0}' that was not an int type. Stored type: '{1}'.", name, obj.GetType()));
            }
            int i = GetState<int>(name);
            i++;
            SetState(name, i);
        }

        public void RemoveState(string name)
        {
            if (!states.ContainsKey(name)) return;
            bool removed = states.Remove(name);
        }

        public void SetGenericState<T>(string name, T value)
        {
            SetGenericState<T>(name, value, null);
        }

        public void SetGenericState<T>(string name, T value, DateTime? expiresAtTime)
        {
            SetState(name, value, expiresAtTime);
        }

        public void SetState(string name, object value)
        {
            SetState(name, value, null);
        }

        public void SetState(string name, object value, DateTime? expiresAtTime)
        {
            SetState(name, value, null, TimeSpan.Zero, expiresAtTime);
        }

        public void SetState(string name, object value, StateFiller filler, TimeSpan expiresInterval)
        {
            SetState(name, value, filler, expiresInterval, null);
        }

        /// <summary>
        /// Updating an existing item replaces its value but keeps its filler when null is passed.
        /// SetExpiresTime changes the expiry only when a time or a non-zero interval is given.
        /// </summary>
        public void SetState(string name, object value, StateFiller filler, TimeSpan expiresInterval, DateTime? expiresAtTime)
        {
            StateItem s;
            if (!states.TryGetValue(name, out s))
            {

                s = new StateItem(name, value);
                s.Filler = filler;
                SetExpiresTime(s, expiresInterval, expiresAtTime);
                states.Add(name, s);
                return;
            }

            s.Value = value;
            if (filler != null) s.Filler = filler;
            SetExpiresTime(s, expiresInterval, expiresAtTime);
        }

        public void SetThreadedState(string name, object value)
        {
            SetThreadedState(name, value, null);
        }

        public void SetThreadedState(string name, object value, DateTime? expiresAtTime)
        {
            lock (GetLock(name))
            {
                SetState(name, value, expiresAtTime);
            }
        }

        public void ThreadedIncrementInt(string name)
        {
            lock (GetLock(name))
            {
                IncrementInt(name);
            }
        }

        /// <summary>
        /// When both are given the interval wins: ExpiresAtTime is first set to the given time,
        /// then overwritten with now plus the interval. For example, an interval of 10 minutes
        /// makes the item expire 10 minutes from now.
        /// </summary>
        private void SetExpiresTime(StateItem state, TimeSpan expiresInterval, DateTime? expiresAtTime)
        {
            if (expiresAtTime.HasValue) state.ExpiresAtTime = expiresAtTime;

            if (expiresInterval != TimeSpan.Zero)
            {
                state.ExpiresInterval = expiresInterval;
                state.ExpiresAtTime = DateTime.Now.Add(state.ExpiresInterval);
            }
        }
        
        /// <summary>
        /// Refills only when a filler exists and the value is null or expired. The refreshed value
        /// expires after ExpiresInterval, or after one hour when no interval was set.
        /// </summary>
        private void UpdateValue(StateItem state)
        {
            if (state.Filler != null)
            {
                if (state.IsExpired || (state.Value == null))
                {
                    state.Value = state.Filler();
                    if (state.ExpiresInterval == TimeSpan.Zero) state.ExpiresAtTime = DateTime.Now.AddHours(1);
                    else state.ExpiresAtTime = DateTime.Now.Add(state.ExpiresInterval);
                }
            }
        }
    }
}
