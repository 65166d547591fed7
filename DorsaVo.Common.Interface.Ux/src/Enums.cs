using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.Xpo;


namespace DorsaVo.Common.Interface.Ux
{
    /// <summary>
    /// Indicates the visibility of a column.
    /// </summary>
    public enum ColumnVisibility
    {
        /// <summary>
        /// Show the column in the grid.
        /// </summary>
        Show,
        /// <summary>
        /// Hide the column from the grid
        /// </summary>
        Hide,
        /// <summary>
        /// Do not show the column in the grid nor allow it to be placed in the grid from the column chooser.
        /// </summary>
        Never,
        /// <summary>
        /// Defines what the default state of the column should be (defaults to show and shown on grid at all times)
        /// </summary>
        Default = Show,
        /// <summary>
        /// Shown in the grid only while debug columns are turned on; otherwise only offered in the column chooser.
        /// </summary>
        Debug = Never + 1,
        /// <summary>
        /// Other names callers use: shown in the grid at all times.
        /// </summary>
        Always = Show,
        Shown = Show,
        /// <summary>
        /// Another name callers use: never shown nor offered.
        /// </summary>
        SecureHidden = Never
    };

    /// <summary>
    /// Determines a suitable editor for a column
    /// </summary>
    public enum EditorType
    {
        /// <summary>
        /// Default editor given the data type
        /// </summary>
        Native,
        /// <summary>
        /// Display Text
        /// </summary>
        Text,
        /// <summary>
        /// Display a button
        /// </summary>
        Button,
        /// <summary>
        /// Display an enum lookup
        /// </summary>
        EnumLookup,
        /// <summary>
        /// Display a lookup from the lookup table
        /// </summary>
        Lookup,
        /// <summary>
        /// Display as a label
        /// </summary>
        Label,
        /// <summary>
        /// Display as a CheckBoxTreeView
        /// </summary>
        CheckBoxTreeView,
        /// <summary>
        /// Display as a browse file selector
        /// </summary>
        BrowseFile,
        /// <summary>
        /// Display as a browse path selector
        /// </summary>
        BrowsePath,
        /// <summary>
        /// Display as a password style text box
        /// </summary>
        Password,
        /// <summary>
        /// Display as a color editor
        /// </summary>
        ColorEdit,
        /// <summary>
        /// Other names callers use for the same editors.
        /// </summary>
        Default = Native,
        Normal = Native,
        TextEdit = Text,
        ButtonEdit = Button,
        Readonly = Label,
        Browse = BrowseFile,
        Color = ColorEdit
    }

    /// <summary>
    /// Defines the behavior on how a property is validated
    /// </summary>
    public enum XpoValidationRuleUsage
    {
        /// <summary>
        /// Will enable the validation routine to edit grid cells
        /// </summary>
        Grid,
        /// <summary>
        /// Will enable the validatation routine to edit layout controls
        /// </summary>
        Layout,
        /// <summary>
        /// Describes the data property only; not applied to grid cells or layout controls.
        /// </summary>
        DataPropertyInfo,
        /// <summary>
        /// Another name callers use for the grid column rules.
        /// </summary>
        Column = Grid
    };

    /// <summary>
    /// Defines handler capabilities for further UX manipulation
    /// </summary>    
    public interface IExceptionHandlerUx : DorsaVo.Common.Interface.IExceptionHandler
    {
        /// <summary>
        /// Store UI 
        /// </summary>
        IExceptionHandlerUserDefined UserDefined { get; set; }
    }

    /// <summary>
    /// Defins distribution model for column fill
    /// </summary>
    public interface IColumnFill
    {
        /// <summary>
        /// Distribute column fill.
        /// </summary>
        /// <param name="viewToFill">Specified view base.</param>
        /// <param name="fillCalculator">Column fill calculator instance.</param>
        void FillSelectedColumn(BaseView viewToFill, IColumnFillCalculator fillCalculator);
        /// <summary>
        /// Determine type to mark by checking GridColumn.
        /// </summary>
        /// <param name="type">Checking type.</param>
        /// <param name="fillCalculator">Column fill calculator instance.</param>
        /// <returns>True if type allowed, otherwise false.</returns>
        bool CanFillType(Type type, IColumnFillCalculator fillCalculator);
    }

    /// <summary>
    /// Defines column fill order
    /// </summary>
    public interface IColumnFillCalculator
    {
        /// <summary>
        /// Returns the value that follows the given value.
        /// </summary>
        object GetNextValue(object lastValue);

        /// <summary>
        /// Type of column allowed.
        /// </summary>
        bool CanFillType(Type type);
    }

    /// <summary>
    /// Defines column virtual cell validation
    /// </summary>
    public interface IColumnValidator
    {
        /// <summary>
        /// Determines if column validator is enabled.
        /// </summary>
        bool CanValidate();
        /// <summary>
        /// Checks if given value is valid.
        /// </summary>
        /// <param name="value">Value to check.</param>
        /// <returns>True if valid, otherwise false.</returns>
        bool Validate(object value);

        /// <summary>
        /// Grid Column required by validator callee.
        /// </summary>
        GridColumn Column { get; set; }
        /// <summary>
        /// Error description when a validation error occures.
        /// </summary>
        string DefaultErrorText { get; set; }
        /// <summary>
        /// Error text.
        /// </summary>
        string ErrorText { get; set; }
        /// <summary>
        /// Error type determines composition behavior.
        /// </summary>
        ErrorType ErrorType { get; set; }
        /// <summary>
        /// Row handle for GridView.
        /// </summary>
        int RowHandle { get; set; }
        /// <summary>
        /// Base view.
        /// </summary>
        BaseView View { get; set; }
    }

}
