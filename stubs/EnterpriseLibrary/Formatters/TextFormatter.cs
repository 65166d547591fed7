// Stand-in for Enterprise Library Logging's TextFormatter (Microsoft.Practices.EnterpriseLibrary.Logging.Formatters).
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    using System.Globalization;

    /// <summary>
    /// Fills a text template from a log entry. Tokens: {timestamp} (the entry's UTC time stamp in
    /// the current culture) and {message}.
    /// </summary>
    public class TextFormatter
    {
        private readonly string template;

        public TextFormatter(string template)
        {
            this.template = template ?? string.Empty;
        }

        public string Format(LogEntry log)
        {
            return this.template
                .Replace("{timestamp}", log.TimeStamp.ToString(CultureInfo.CurrentCulture))
                .Replace("{message}", log.Message ?? string.Empty);
        }
    }
}
