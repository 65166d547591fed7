// Stand-in for DevExpress.Xpo.DB.Exceptions UnableToOpenDatabaseException and SchemaCorrectionNeededException.
namespace DevExpress.Xpo.DB.Exceptions
{
    using System;

    public class UnableToOpenDatabaseException : Exception
    {
        public UnableToOpenDatabaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class SchemaCorrectionNeededException : Exception
    {
        public SchemaCorrectionNeededException(string message)
            : base(message)
        {
        }
    }
}
