/*
 * Holds one named value in state memory, together with an optional expiry time and a filler.
 * IsExpired looks only at ExpiresAtTime compared with local time. ExpiresInterval and Filler are
 * stored for callers and are not read here. Lock gives each item its own object for callers to
 * synchronize on.
 */
namespace DorsaVo.Common.Interface
{
    using System;

    public class StateItem
    {
        /// <summary>
        /// A new item has no filler, a zero interval and no expiry time, so it never reports
        /// expired until ExpiresAtTime is set.
        /// </summary>
        public StateItem(string name, object value)
        {
            this.Name = name;
            this.Value = value;

            this.Filler = null;
            this.ExpiresInterval = TimeSpan.Zero;
            // A new lock object is created per item, and its setter is private, so it cannot be
            // replaced after construction.
            this.Lock = new object();
        }

        public DateTime? ExpiresAtTime
        {
            get;
            set;
        }

        public TimeSpan ExpiresInterval
        {
            get;
            set;
        }

        public StateFiller Filler
        {
            get;
            set;
        }

        public Object Lock
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            set;
        }

        public object Value
        {
            get;
            set;
        }

        public bool IsExpired
        {
            get
            {
                if (!this.ExpiresAtTime.HasValue)
                {
                    return false;
                }

                DateTime? expiresAtTime = this.ExpiresAtTime;
                DateTime now = DateTime.Now;

                if (expiresAtTime.HasValue)
                {
                    // An item expires only strictly after its time. At exactly the same local time
                    // it still counts as live.
                    return (expiresAtTime.GetValueOrDefault() < now);
                }

                return false;
            }
        }
    }
}
