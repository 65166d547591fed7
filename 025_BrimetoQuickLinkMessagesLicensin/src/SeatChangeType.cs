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
    }
}
