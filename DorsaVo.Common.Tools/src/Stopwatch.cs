/*
 * Wraps the framework stopwatch and formats its elapsed time through localized format strings,
 * optionally adding an average per iteration.
 */
using System;
using System.Diagnostics;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    public class Stopwatch
    {
        private System.Diagnostics.Stopwatch stopwatch;
        private ILocalization localization;

        public Stopwatch(ILocalization localization)
        {
            stopwatch = new System.Diagnostics.Stopwatch();
            this.localization = localization;
            // Defaults to one, so DisplayString shows only the total unless a caller sets a larger
            // count.
            Iterations = 1;
        }

        public void Start()
        {
            stopwatch.Start();
        }

        public void Stop()
        {
            stopwatch.Stop();
        }

        public void Reset()
        {
            stopwatch.Reset();
        }

        public int Iterations { get; set; }

        public TimeSpan Elapsed
        {
            get { return stopwatch.Elapsed; }
        }
    
        public bool Active
        {
            get { return stopwatch.IsRunning; }
        }

        public override string ToString()
        {
            return TimeSpanHelper.TimeSpanDisplay(Elapsed, localization);
        }

        public string DisplayString()
        {
            // Without localization there is no format text, so it falls back to ToString.
            if (localization != null)
            {
                if (Iterations > 1)
                {
                    // Integer division of ticks gives the average run: 10 iterations over 1,005 ms
                    // (10,050,000 ticks) gives 1,005,000 ticks, or 100.5 ms.
                    var singleIteration = new TimeSpan(Elapsed.Ticks / Iterations);
                    // The arguments are the count, this object (rendered through ToString as the
                    // total) and the average.
                    return string.Format(localization.Get<string>("x0ms", typeof(Stopwatch)), 
                        Iterations, this, TimeSpanHelper.TimeSpanDisplay(singleIteration, localization));
                }
                else
                {
                    return string.Format(localization.Get<string>("i0", typeof(Stopwatch)), this);
                }
            }
            // else
            return ToString();
        }
    }
}
