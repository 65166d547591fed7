/*
 * One scheduled topic: the event name, its interval in milliseconds and the time it last ran,
 * which Scheduler reads and updates on each tick. The constructor passes the requested interval
 * through GetSchedulerFrequency, so a debug frequencies file written by
 * Scheduler.SaveDebugFrequencies can replace it. It then fixes the text returned by ToString.
 * Without a given last-run time the item counts as just run, so its first firing comes one full
 * interval after construction.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using Newtonsoft.Json;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public class SchedulerItem
    {
        public SchedulerItem(long interval, string eventTopicName)
            : this(interval, eventTopicName, DateTime.Now)
        {
        }

        public SchedulerItem(long interval, string eventTopicName, DateTime lastExecutedDateTime)
        {
            long debugInterval = GetSchedulerFrequency(interval, eventTopicName);
            Interval = debugInterval;
            EventTopicName = eventTopicName;
            LastExecutedDateTime = lastExecutedDateTime;

            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

            // DisplayString is fixed here, so later changes to Interval or EventTopicName do not
            // show in ToString. The format text is garbled (hidden) in the source; only its two lone
            // closing braces are doubled, so formatting does not throw.
            DisplayString = string.Format(")T!t%Ι‚%Εiϋ< @↑εsϙϒϣϻиϑвϛΩϑ ¯Z~2ðÍÈæâÐÊ°Þ×/×Z×¼}}¥k1}} @↑ˋδ(@interval: ^{1} %ξ%Л,δD{2}ω),-\"΄%tΞμ%Dισ)", EventTopicName, Interval, DorsaVo.Common.Tools.TimeSpanHelper.TimeSpanDisplay(DorsaVo.Common.Tools.TimeSpanHelper.FromMilliseconds(Interval), localization));
        }

        public string EventTopicName { get; set; }
        public long Interval { get; set; }
        public DateTime LastExecutedDateTime { get; set; }

        private string DisplayString { get; set; }

        public override string ToString()
        {
            return DisplayString;
        }

        /// <summary>
        /// Returns the given interval unchanged unless four conditions all hold: the debug file
        /// exists, the user domain name matches the fixed name case-insensitively, the file has an
        /// entry for this topic, and that entry parses. Only then is the parsed value used.
        /// </summary>
        private static long GetSchedulerFrequency(long interval, string eventTopicName)
        {
            long debugInterval = interval;
            string debugFrequenciesFileName = Scheduler.GetDebugFrequenciesFileName;
            if (!System.IO.File.Exists(debugFrequenciesFileName)) return debugInterval;
            if (string.Compare(System.Environment.UserDomainName, "ZWJX;XY", true) != 0) return debugInterval;

            // The file must deserialize as a map from topic name to frequency text. This call sits
            // outside any try, so an unreadable or malformed file throws out of the constructor.
            Dictionary<string, string> frequencies = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(DorsaVo.Common.Tools.StringHelper.ReadFromFile(debugFrequenciesFileName));
            string timeSpanDebugFrequency;
            if (!frequencies.TryGetValue(eventTopicName, out timeSpanDebugFrequency)) return debugInterval;
            
            long millisecondsDebugFrequency;
            if (!ParseFrequencyString(timeSpanDebugFrequency, out millisecondsDebugFrequency)) return debugInterval;
            debugInterval = millisecondsDebugFrequency;

            return debugInterval;
        }

        /// <summary>
        /// Returns true and the interval in milliseconds only for text that matches the pattern
        /// with days 0-365, hours 0-23, minutes and seconds 0-59, and a total of at least two
        /// minutes. Otherwise it returns false with debugFrequency left at 0. Example: 0 days, 0
        /// hours, 5 minutes, 0 seconds gives 300000, while 1 minute 30 seconds is under two minutes
        /// and is rejected.
        /// </summary>
        private static bool ParseFrequencyString(string debugFrequencyString, out long debugFrequency)
        {
            bool valid = false;
            debugFrequency = 0;
            // Any exception while parsing, such as a group value Convert cannot read or a TimeSpan
            // out of range, is swallowed and yields false.
            try
            {
                Regex freqRegEx = new Regex("ÈÎÊÎÝP<(\\d*):(\\d*):(\\d*):(\\d*):(\\d*):(\\d*):(\\d*):(\\d*).*>K", RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match match = freqRegEx.Match(debugFrequencyString);
                if (match == null) return valid;
                int days = Convert.ToInt32(match.Groups["΄14"].Value);
                int hours = Convert.ToInt32(match.Groups["ΕTΥ"].Value);
                int minutes = Convert.ToInt32(match.Groups["τ↲φΦ"].Value);
                int seconds = Convert.ToInt32(match.Groups["ψ'Π"].Value);
                // The TimeSpan is built before the range checks, so values too large for it throw
                // and are caught below.
                TimeSpan ts = new TimeSpan(days, hours, minutes, seconds);
                if (!ValidValue(days, 0, 365)) return valid;
                if (!ValidValue(hours, 0, 23)) return valid;
                if (!ValidValue(minutes, 0, 59)) return valid;
                if (!ValidValue(seconds, 0, 59)) return valid;

                if (ts.TotalMinutes >= 2)
                {
                    valid = true;
                    debugFrequency = Convert.ToInt64(ts.TotalMilliseconds);
                }
            }
            catch
            {
            }
            return valid;
        }

        /// <summary>
        /// Inclusive on both ends: ValidValue(59, 0, 59) is true and ValidValue(60, 0, 59) is
        /// false.
        /// </summary>
        private static bool ValidValue(int count, int low, int high)
        {
            if (count >= low)
                return count <= high;
            return false;
        }
    }
}
