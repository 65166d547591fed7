namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System;

    #endregion Using Directives

    /// <summary>
    /// Represents basic data for reports in an abstract manner.
    /// </summary>
    /// <remarks>
    /// This provides common functionality for reports that needs to work in a desktop environment.  If a report
    /// has special requirements on top of these basic requirements, then a different interface should be used.
    /// </remarks>
    public interface IReportData
    {
        #region Public Properties

        /// <summary>
        /// Database key; UniqueID is what identifies a report across export and import.
        /// </summary>
        int ID { get; set; }

        /// <summary>
        /// ButtonImageName is limited to ReportConstants.ReportButtonImageNameLength characters.
        /// </summary>
        string ButtonImageName { get; set; }

        /// <summary>
        /// Defines where the data for the report will come from.  This would be storage or database.
        /// </summary>
        int DataSourceAsInt { get; set; }

        /// <summary>
        /// DataSourceAsString is the text representation of the DataSourceAsInt.
        /// </summary>
        string DataSourceAsString { get; }

        /// <summary>
        /// Description is limited to ReportConstants.ReportDescriptionLength characters and Name to
        /// ReportNameLength.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// False keeps end users from changing this report definition.
        /// </summary>
        bool EndUserEditable { get; set; }

        /// <summary>
        /// Determines if the bookmarks when shown in the preview report program will be collapsed in shared
        /// reports or not.
        /// </summary>
        bool CollapseBookmarks { get; set; }

        bool IsSharedReport { get; set; }

        string Name { get; set; }

        /// <summary>
        /// The serialized report layout; Export writes it to a file and Import reads it back.
        /// </summary>
        string ReportDefinition { get; set; }

        /// <summary>
        /// Name of the shared report used when IsSharedReport is true.
        /// </summary>
        string SharedReportName { get; set; }

        Guid UniqueID { get; set; }


        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// forDuplication true makes the copy a new report instead of an overwrite of the source.
        /// </summary>
        void CopyReport(IReportData sourceReportData, bool forDuplication);

        void Export(string fileName);

        /// <summary>
        /// Returns true on success, otherwise false(error message will be empty if no error occurred).
        /// </summary>
        bool Import(string fileName, EndUserEditable forceEndUserEditable, out string errorMessage);

        void Save();

        /// <summary>
        /// Serialized form of the report used for export.
        /// </summary>
        string ToXml();
        #endregion Public Methods and Operators
    }
}
