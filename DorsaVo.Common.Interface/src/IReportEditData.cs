namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    #endregion Using Directives

    /// <summary>
    /// Comprised of a list of IReportData.
    /// </summary>
    public interface IReportEditData
    {
        #region Public Properties

        /// <summary>
        /// The concrete IReportData type this collection creates.
        /// </summary>
        Type ReportDataType { get; }

        /// <summary>
        /// returns a list of IReportDatas.
        /// </summary>
        IList<IReportData> ReportList { get; }

        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// Returns the UniqueID of the new report; dataType chooses its data source.
        /// </summary>
        Guid Add(string name, int dataType);

        /// <summary>
        /// Pairs with OpenDataSource; call it after the report has finished with its data.
        /// </summary>
        void CloseDataSource(IReportData report);

        void Delete(IReportData report);

        /// <summary>
        /// Uses CopyReport for duplication and returns the UniqueID of the new copy.
        /// </summary>
        Guid Duplicate(IReportData sourceReport);

        /// <summary>
        /// Returns false when the export fails, for example when no report has uniqueID.
        /// </summary>
        bool Export(Guid uniqueID, string fileName);

        IReportData GetReportData(Guid uniqueID);

        /// <summary>
        /// Returns something like "DataType". the concrete classes that use these will typedef specific
        /// constant strings that can be used by the end user to write templates.
        /// </summary>
        string GetReportDataMember(int dataType);

        /// <summary>
        /// Returns the ID of the new report or Guid.Empty if an error occurs.
        /// </summary>
        Guid Import(string fileName, EndUserEditable forceEndUserEditable, out string errorMessage);

        /// <summary>
        /// Returns the data object for the report; callers release it with CloseDataSource.
        /// </summary>
        object OpenDataSource(IReportData report);

        object OpenDataSource(int dataType);

        /// <summary>
        /// Reloads ReportList from storage, dropping any unsaved in-memory changes held only in the
        /// list.
        /// </summary>
        void RefreshReportList();

        bool Save(IReportData report);
        #endregion Public Methods and Operators
    }
}
