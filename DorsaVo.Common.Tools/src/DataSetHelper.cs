/*
 * Moves DataSets to and from XML strings that include their schema, and finds the first
 * non-deleted row whose field equals a given value.
 */
using System;
using System.IO;
using System.Data;

namespace DorsaVo.Common.Tools
{
	public static class DataSetHelper
	{
		public static DataSet Load(string datasetXml)
		{
			return Load(datasetXml, true);
		}

		public static DataSet Load(string dataSetXml, bool enforceConstraints)
		{
			DataSet dataSet = new DataSet();

			using (Stream xmlStream = new MemoryStream())
			{
				// let .net internalize the stream rather than use a SW fixed on 256 buffer size
				StreamWriter xmlWriter = new StreamWriter (xmlStream);

				xmlWriter.Write (dataSetXml);
				xmlWriter.Flush ();

				// Reset the position
				xmlStream.Position = 0;

				// Constraints are off while reading so rows can load in any order. Turning them
				// back on checks all of the data and throws if any constraint is broken.
				dataSet.EnforceConstraints = false;

				dataSet.ReadXml (xmlStream);

				dataSet.EnforceConstraints = enforceConstraints;

				return dataSet;
			}
		}

		public static string ToString (DataSet dataSet)
		{
			// http://msdn.microsoft.com/en-us/library/ms405217.aspx
			using (StringWriterUtf8 stringWriter = new StringWriterUtf8())
			{
				// Writing the schema lets Load rebuild the tables and column types, not just the
				// data.
				dataSet.WriteXml (stringWriter, XmlWriteMode.WriteSchema);

				string dataSetXml = string.Format("{0}{1}", XmlHelper.GetXmlDelaration(), stringWriter.ToString());

				return dataSetXml;
			}
		}

		public static DataRow Find(DataTable dataTable, string fieldName, object value)
		{
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// not including deleted rows.
				if (dataRow.RowState == DataRowState.Deleted)
				{
					continue;
				}

				// Fields of a deleted row cannot be read, so the skip above must come before this
				// access.
				object fieldValue = dataRow[fieldName];

				// Uses object.Equals, so the boxed types must match: an int 5 does not equal a
				// long 5.
				if (fieldValue.Equals(value))
				{
					return dataRow ;
				}
			}

			return null ;
		}
	}
}
