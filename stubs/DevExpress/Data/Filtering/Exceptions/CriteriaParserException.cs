// Stand-in for DevExpress.Data.Filtering.Exceptions.CriteriaParserException.
namespace DevExpress.Data.Filtering.Exceptions
{
    using System;

    /// <summary>Thrown by CriteriaOperator.Parse for text that is not a valid criteria.</summary>
    public class CriteriaParserException : Exception
    {
        public CriteriaParserException(string message)
            : base(message)
        {
        }
    }
}
