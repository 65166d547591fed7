/*
 * Holds one log record as settable properties and renders it either as an XML item element or as a
 * single separated text line. Neither rendering checks or converts the values, and TimeUtc is
 * written as given through ToIso8601.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public class LoggingEntry
    {
        public LoggingEntry()
        {
        }

        public DateTime TimeUtc { get; set; }

        public LoggerLevel Level { get; set; }

        public string Message { get; set; }

        public string Assembly { get; set; }

        public string Type { get; set; }

        public string Method { get; set; }

        public string StackTrace { get; set; }

        public string FileName { get; set; }

        public int? Line { get; set; }

        public string ToXmlEntry()
        {
            XmlOutput xmlOutput = new XmlOutput();
            // The "entry" root is dropped by GetRootNodeInnerXml, so each entry is one "item"
            // element with the names that EnterpriseLibraryLogger reads back. A missing line is
            // written as 0, which the reader turns back into null.
            xmlOutput
                .Node("entry")
                .Within()
                    .Node("item")
                    .Within()
                        .Node("dateTime")
                        .InnerText(TimeUtc.ToIso8601())
                        .Node("prefix")
                        .InnerText(this.Level.ToString())
                        .Node("message")
                        .InnerText(this.Message)
                        .Node("assembly")
                        .InnerText(this.Assembly)
                        .Node("type")
                        .InnerText(this.Type)
                        .Node("method")
                        .InnerText(this.Method)
                        .Node("stackTrace")
                        .InnerText(this.StackTrace)
                        .Node("fileName")
                        .InnerText(this.FileName)
                        .Node("line")
                        .InnerText(this.Line ?? 0)
                    .EndWithin()
                .EndWithin();
            var xml = xmlOutput.GetRootNodeInnerXml();
            return xml;
        }

        /// <summary>
        /// A single space is used, so the line starts with a space.
        /// </summary>
        public override string ToString()
        {
            return ToString(" ");

        }

        /// <summary>
        /// The separator also comes first, so with "|" the result reads
        /// "|time|Level|Message|Assembly|Type|Method". StackTrace, FileName and Line are left out
        /// of this text form.
        /// </summary>
        public string ToString(string separator)
        {
            return string.Format("{0}{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}", separator, TimeUtc.ToIso8601(), Level, this.Message, Assembly, Type, Method);
        }
    }
}
