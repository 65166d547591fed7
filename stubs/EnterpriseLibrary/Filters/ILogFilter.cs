// Stand-in for Enterprise Library Logging's ILogFilter (Microsoft.Practices.EnterpriseLibrary.Logging.Filters).
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Filters
{
    /// <summary>A filter the LogWriter asks before writing an entry; false drops the entry.</summary>
    public interface ILogFilter
    {
        bool Filter(LogEntry log);
    }
}
