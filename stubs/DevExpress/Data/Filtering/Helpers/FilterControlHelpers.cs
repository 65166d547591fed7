// Stand-in for DevExpress.Data.Filtering.Helpers ClauseType and FilterControlHelpers (which filter clauses suit a column).
namespace DevExpress.Data.Filtering.Helpers
{
    using DevExpress.XtraEditors.Filtering;

    public enum ClauseType
    {
        Equals,
        DoesNotEqual,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual,
        Between,
        NotBetween,
        Contains,
        DoesNotContain,
        BeginsWith,
        EndsWith,
        Like,
        NotLike,
        IsNull,
        IsNotNull,
        AnyOf,
        NoneOf,
        IsBeyondThisYear,
        IsLaterThisYear,
        IsLaterThisMonth,
        IsNextWeek,
        IsLaterThisWeek,
        IsTomorrow,
        IsToday,
        IsYesterday,
        IsEarlierThisWeek,
        IsLastWeek,
        IsEarlierThisMonth,
        IsEarlierThisYear,
        IsPriorThisYear
    }

    public static class FilterControlHelpers
    {
        /// <summary>
        /// Comparisons, ranges, lists and null checks suit every column; the text clauses (Like,
        /// Contains, BeginsWith, EndsWith and their negations) suit String columns only; the date
        /// clauses (IsToday, IsLastWeek, ...) suit DateTime columns only.
        /// </summary>
        public static bool IsValidClause(ClauseType clause, FilterColumnClauseClass clauseClass)
        {
            switch (clause)
            {
                case ClauseType.Like:
                case ClauseType.NotLike:
                case ClauseType.Contains:
                case ClauseType.DoesNotContain:
                case ClauseType.BeginsWith:
                case ClauseType.EndsWith:
                    return clauseClass == FilterColumnClauseClass.String;

                default:
                    // The date clauses are listed after NoneOf.
                    return clause <= ClauseType.NoneOf || clauseClass == FilterColumnClauseClass.DateTime;
            }
        }
    }
}
