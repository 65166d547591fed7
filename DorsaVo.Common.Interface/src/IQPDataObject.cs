namespace DorsaVo.Common.Interface
{
    using System;

    #region Interfaces
    /// <summary>
    /// This provides the basic properties every data type should have.
    /// </summary>
    public interface IQPDataObject
    {
        /// <summary>
        /// The current DateTimeCreated in utc.
        /// </summary>
        DateTime? DateTimeCreatedUtc { get; set; }

        /// <summary>
        /// The current DateTimeModified in utc.
        /// </summary>
        DateTime? DateTimeModifiedUtc { get; set; }

        /// <summary>
        /// The unique database ID.
        /// </summary>
        int ID { get; set; }

        /// <summary>
        /// Stays stable across databases, unlike ID, which is the database key.
        /// </summary>
        Guid UniqueID { get; set; }
    }
    #endregion
}
