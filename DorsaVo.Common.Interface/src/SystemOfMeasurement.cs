namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    /// <summary>
    /// Table driven conversions has two other things:  miscolumn specification, ../Common/Categories/ReportingInformation
    /// This table contains mappings of a column definition (non-localized / code level) to english, metric, usc and StandardImperial.
    /// appColumns - localized, how this reads in appplications like allTrak.
    /// lineAppColumns - code level
    /// </summary>
    public enum SystemOfMeasurement
    {
        /// <summary>
        /// None is zero, so an unset value means no system is chosen.
        /// </summary>
        None,
        InternationalSystem, //Latin American Languages
        UnitedStatesCustomary, //always english
        ImperialUnits, // generally translates to UnitedStatesCustomary

        HardMetric = InternationalSystem,
        Imperial = ImperialUnits,
    }
}
