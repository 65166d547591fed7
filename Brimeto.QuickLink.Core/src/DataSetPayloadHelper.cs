using Brimeto.QuickLink.Core;
using System.Data;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This class is to hold several helpers methods to format DataSet's into
    /// QuickLink specifications.
    /// </summary>
    public static class DataSetPayloadHelper
    {
        /// <summary>
        /// Adds a table to the provided DataSet with the structure of the table reflective
        /// of seat count information.
        /// </summary>
        /// <param name="dataSet">The DataSet to add the table to.</param>
        public static void AddSeatCountsTable(ref DataSet dataSet)
        {
            // create the data table
            var seatCounts = dataSet.Tables.Add("SeatCounts");

            // Raw product enum name, used as a hidden key; GetDataSet fills it with
            // Product.ToString().
            var providerColumn = seatCounts.Columns.Add("Product", typeof(string));
            // create a hidden key column
            providerColumn.ApplySpecialInstructions(
                new DataColumnSpecialInstruction() { Visibility = false });

            // create the section/group column (a special column)
            var groupColumn = seatCounts.Columns.Add(XmlSeatCountInformationNames.PRODUCTDISPLAYNAME, typeof(string));
            // mark as group column
            groupColumn.ApplySpecialInstructions(
                new DataColumnSpecialInstruction() { GroupColumn = true });

            // Column names come from XmlSeatCountInformationNames, and GetDataSet writes rows by
            // these same names.
            var typeColumn = seatCounts.Columns.Add(XmlSeatCountInformationNames.TYPEDISPLAYNAME, typeof(string));

            // Both count columns are typed int, so values written to them must convert to Int32.
            var currentQuantityColumn = seatCounts.Columns.Add(XmlSeatCountInformationNames.CURRENTCOUNT, typeof(int));
            var maxQuantityColumn = seatCounts.Columns.Add(XmlSeatCountInformationNames.MAXCOUNT, typeof(int));
        }
    }
}
