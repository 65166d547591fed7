namespace DorsaVo.Common.Interface.Security
{
    /// <summary>
    /// Note, when new seat types are added, many places need to be updated including but not limited to security server where usage leases
    /// and recorded.
    /// </summary>
    public enum SeatType
    {
        /// <summary>
        /// Members after None number upward from it, so add new types only at the end to keep
        /// existing values unchanged.
        /// </summary>
        None = 0,
        Master,
        Lease,
        Borrowed,
        Temporary,
        Beta,
        TimeOut,
        Training,
        Demo,
        DatabaseAccessOnly,

        Unknown = None,
        Alone = None,

        // The seat types of legacy licence files.
        InternalWithoutCustomerID = 10,
        OnlyForDemonstrationAndTesting,
        ForCommercialUse,
        ForEvaluationPurposes,
        ForTestingPurposes,
        ForOEMBundling,

        Generic,
        Add_On,
        Meetings,
        Advanced,
    }
}
