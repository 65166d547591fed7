/*
 * Applies per-column display instructions stored on the columns of a DataTable to a DevExpress
 * grid view. For each data column that has both a matching grid column and an instruction list,
 * each instruction is applied in turn. An instruction can group the column, set its visibility,
 * set its display format, or add a row background color rule. Row color rules are skipped when the
 * view already has a condition with the same expression, so repeated calls do not stack
 * duplicates.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using DorsaVo.Common.Tools;
using DevExpress.XtraGrid.Columns;
using DorsaVo.Common.Services;
using DorsaVo.Common.Interface;
using DevExpress.XtraGrid;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Helperclass for DevExpress' GridView class.
    /// </summary>
    public static class XtraGridSpecialInstructions
    {
        /// <summary>
        /// Applies the special instructions on the given datatable onto the given view, based on the DataColumnSpecialInstructions inside the given datatable columns.
        /// </summary>
        /// <param name="dataTable">The datatable containing the special instructions.</param>
        /// <param name="view">The view to which the special instructions are applied to.</param>
        /// <seealso cref="DorsaVo.Common.Tools.DataColumnSpecialInstruction" />
        /// <seealso cref="DorsaVo.Common.Tools.DataColumnSpecialInstructionHelper" />
        public static void ApplySpecialInstructions(DataTable dataTable, GridView view)
        {
            // Data columns with no grid column of the same field name, or with no instruction
            // list, are skipped.
            foreach (DataColumn column in dataTable.Columns)
            {
                GridColumn gridColumn = view.Columns.ColumnByFieldName(column.ColumnName);
                if (gridColumn == null)
                    continue;

                DataColumnSpecialInstructionList instructions = DataColumnSpecialInstructionHelper.GetSpecialInstruction(column);
                if (instructions == null)
                    continue;

                if (instructions.Count > 0)
                {
                    foreach (DataColumnSpecialInstruction instruction in instructions)
                    {
                        // A GroupColumn instruction groups only when its flag is true; with false
                        // or null it matches none of the later keys and ends up ignored.
                        if (instruction.Key == "GroupColumn" && instruction.GroupColumn != null && instruction.GroupColumn.Value)
                        {
                            gridColumn.Group();
                            continue;
                        }

                        if (instruction.Key == "VisibilityColumn" && instruction.Visibility != null)
                        {
                            gridColumn.Visible = instruction.Visibility.Value;
                            continue;
                        }

                        if (instruction.Key == "DisplayFormat")
                        {
                            gridColumn.DisplayFormat.FormatString = instruction.DisplayFormat;
                            continue;
                        }

                        // Any key starting with "RowColor", such as "RowColor1", adds a color
                        // rule, so one column can carry several.
                        if (instruction.Key == null) continue;

                        if (!instruction.Key.StartsWith("RowColor")) continue;

                        // An expression already present blocks the new rule, so the first color
                        // given for an expression wins, including conditions added before this
                        // call.
                        if (ContainsExpression(view.FormatConditions, instruction.RowColor.Expression))
                        { 
                            continue;
                        }
                        StyleFormatCondition format = new StyleFormatCondition();
                        format.Appearance.BackColor = instruction.RowColor.BackColor;
                        format.Appearance.Options.UseBackColor = true;
                        format.Condition = FormatConditionEnum.Expression;
                        format.Expression = instruction.RowColor.Expression;
                        view.FormatConditions.Add(format);
                    }
                }
            }
        }
 
        /// <summary>
        /// Extension that compares expressions case-insensitively and returns on the first match;
        /// two null expressions also count as a match.
        /// </summary>
        public static bool ContainsExpression(this StyleFormatConditionCollection collection, string expression)
        {
            foreach (StyleFormatCondition sfc in collection)
            {
                if (string.Compare(sfc.Expression, expression, true) == 0)
                    return true;
            }
            return false;
        }

       
    }
}
