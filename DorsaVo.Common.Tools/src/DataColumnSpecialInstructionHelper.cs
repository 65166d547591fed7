/*
 * Bridges DataColumnSpecialInstruction objects and a column's ExtendedProperties in both
 * directions. The extension method writes instructions through a DataColumnSpecialInstructionList.
 * GetSpecialInstruction reads the properties back into one-hint instructions, turning stored
 * row-colour strings into RowColor objects through the converter.
 */
using System;
using System.Data;

namespace DorsaVo.Common.Tools
{
	public static class DataColumnSpecialInstructionHelper
	{
		public static void ApplySpecialInstructions (this DataColumn dataColumn, params DataColumnSpecialInstruction[] specialInstructions)
		{
			DataColumnSpecialInstructionList specialInstructionList = new DataColumnSpecialInstructionList (specialInstructions);

			specialInstructionList.ApplySpecialInstructions (dataColumn);
		}

		/// <summary>
		/// Returns null, not an empty list, when the column has no extended properties; keys it
		/// does not recognise are skipped.
		/// </summary>
		public static DataColumnSpecialInstructionList GetSpecialInstruction(DataColumn dataColumn)
		{
			DataColumnSpecialInstructionList dataColumnSpecialInstructionList = null;

			if (dataColumn.ExtendedProperties.Count > 0) {
				dataColumnSpecialInstructionList = new DataColumnSpecialInstructionList (dataColumn.ExtendedProperties.Count);

				foreach (string specialInstructionKey in dataColumn.ExtendedProperties.Keys) {
					object value = dataColumn.ExtendedProperties[specialInstructionKey];

					// Row colour keys carry the colour name after the prefix, so they are matched
					// by prefix rather than exactly.
					if (specialInstructionKey.StartsWith ("RowColor-")) {
						bool typeMatch;
						RowColor rowColor = ConverterHelper.Convert<string, RowColor>(value, out typeMatch);
						// The instruction is added only when the conversion reports a type match;
						// otherwise the entry is dropped.
						if (typeMatch == true) {
							dataColumnSpecialInstructionList.Add (new DataColumnSpecialInstruction {RowColor = rowColor});
						}
						continue;
					}

					switch (specialInstructionKey) {
						case "GroupColumn":
							// Convert.ToBoolean accepts stored bools as well as strings such as
							// "True".
							dataColumnSpecialInstructionList.Add (new DataColumnSpecialInstruction {GroupColumn = Convert.ToBoolean (value)});
							break;
						case "Visibility":
							dataColumnSpecialInstructionList.Add (new DataColumnSpecialInstruction {Visibility = Convert.ToBoolean (value)});
							break;
						case "DisplayFormat":
							dataColumnSpecialInstructionList.Add (new DataColumnSpecialInstruction {DisplayFormat = value.ToString ()});
							break;
					}
				}
			}

			return dataColumnSpecialInstructionList;
		}
	}
}
