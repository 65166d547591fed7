namespace DorsaVo.Common.Interface.Security
{
    #region Public Methods and Operators

    /// <summary>
    /// Incremental harder to reverse engineer matrix down the road.
    /// </summary>
    public enum AccessType
    {
        /// <summary>
        /// PM is an alias with the same value as Management.
        /// </summary>
        None,  
        Enterprise,
        Management, 
        PM = Management,
        DatabaseAccessOnly,

        Invalid = None,
        Unknown = None,
        readwrite = 4,
        Exclusive,
        Permanent
    }
    #endregion Public Methods and Operators
}
