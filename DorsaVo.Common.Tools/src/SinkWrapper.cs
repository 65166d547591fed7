/*
 * A logged message record that Json.NET serializes in opt-in mode, so only the members marked
 * JsonProperty are written. The two enum values are written as their names rather than their
 * numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace DorsaVo.Common.Tools
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class SinkWrapper
    {
        /// <summary>
        /// Typed as a string, so it is written and read as JSON text rather than as a number.
        /// </summary>
        [JsonProperty]
        public string aMessageLength { get; set; }

        [JsonProperty]
        public string Category { get; set; }

        [JsonProperty]
        public DateTime DateTime { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public SendMessageDirection Direction { get; set; }

        [JsonProperty]
        public string MessageText { get; set; }

        [JsonProperty]
        public string Module { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public DorsaVo.Common.Interface.Product Product { get; set; }

        [JsonProperty]
        public string Receiver { get; set; }

        [JsonProperty]
        public string Sender { get; set; }

        [JsonProperty]
        public string SinkMessageType { get; set; }
    }
}
