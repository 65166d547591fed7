namespace DorsaVo.Common.SqlServer
{
    /// <summary>
    /// Formats of the texts built here.
    /// </summary>
    internal static class MessageConstants
    {
        /// <summary>A name and the raw code it stands for, e.g. "Database (1)".</summary>
        public const string TwoPartString = "{0} ({1})";
    }
}
