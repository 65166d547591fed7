namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// Invalid is zero, so an unset value reads as Invalid.
    /// </summary>
    public enum SeatChangeType
    {
        Invalid = 0,
        Add = 1,
        Return = 2,
        Training = 3,
        Specialty = 4,
        /// <summary>
        /// Every change of the product (the seat count page then adds and returns as counted).
        /// </summary>
        All = 5,
        Transfer = 6,
        UpgradeType = 7,

        // Other names callers use for the same changes.
        None = Invalid,
        NoChange = Invalid,
        AddSeats = Add,
        Buy = Add,
        ReturnSeats = Return,
        Sell = Return,
        AddTrainingSeats = Training,
        AddSpecialtySeats = Specialty,
    }
}
