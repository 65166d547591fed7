/*
 * Attaches to grid views' editor-validation and row-validation events and keeps validators keyed
 * by GridColumn, running them when a cell editor or a whole row is validated and writing the
 * outcome into the view's column error markers. The internal helper reaches view members such as
 * Columns, FocusedColumn and SetColumnError by name through reflection; when a view's runtime type
 * lacks one, the helper returns null, -1, None or false, or does nothing. Views must be registered
 * (constructor or AddView) before the overloads that take no views have anything to act on, and
 * Dispose detaches every registered view. Rules are keyed by column instance, so a rule set by
 * field name becomes one entry per view's matching column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DorsaVo.Common.Ux {
    public class DxValidateColumnProvider : IDisposable {
        /// <summary>
        /// One dictionary shared by all registered views; columns of different views are distinct
        /// keys, which is why ValidateIndividualColumns filters on column.View.
        /// </summary>
        private readonly Dictionary<GridColumn, IColumnValidator> validationRules;
        /// <summary>
        /// Created once in the constructor so the same delegate instances are passed to both
        /// AddEvent and RemoveEvent.
        /// </summary>
        private Delegate    invalidRowExceptionDelegate;
        private Delegate    validateDelegate;
        /// <summary>
        /// Registered views in the order added; DoAddView does not check for duplicates, so a view
        /// added twice is listed and hooked twice.
        /// </summary>
        private readonly List<BaseView> views;

        /// <summary>
        /// The delegates are built before the loop because DoAddView passes them to AddEvent, which
        /// rejects a null delegate.
        /// </summary>
        public DxValidateColumnProvider( bool validateAllColumnsOnRowValidate, params BaseView[] args ) {
            validationRules                 = new Dictionary<GridColumn, IColumnValidator>();
            validateDelegate                = new ValidateRowEventHandler( this.ValidateRow );
            invalidRowExceptionDelegate     = new InvalidRowExceptionEventHandler( this.InvalidRowException );
            views                           = new List<BaseView>();
            ValidateAllColumnsOnRowValidate = validateAllColumnsOnRowValidate;
            foreach( BaseView view in args ) {
                this.DoAddView( view );
            }
        }
        public DxValidateColumnProvider( params BaseView[] args ) : this( false, args ) {
        }
        /// <summary>
        /// Starts with no views; they are attached later through AddView.
        /// </summary>
        public DxValidateColumnProvider() : this( false, new BaseView[0] ) {
        }

        // Default row validator.
        public ColumnValidationRule RowValidator { get; set; }
        // Should all validation rules be applied when the grid control fires the row validate event?
        // Otherwise only RowValidator will be applied.
        public bool ValidateAllColumnsOnRowValidate { get; private set; }

        #region IDisposable implementation

        public void Dispose() {
            // Walks backwards because RemoveView deletes from views; a forward loop would skip the
            // entry that shifts into the removed slot.
            for( Int32 i = views.Count - 1; i >= 0; i-- ) {
                RemoveView( views[i] );
            }
        }

        #endregion
        /// <summary>
        /// The signature forces at least one view; each is hooked the same way as in the
        /// constructor.
        /// </summary>
        public void AddView( BaseView view, params BaseView[] args ) {
            this.DoAddView( view );
            foreach( BaseView anotherView in args ) {
                this.DoAddView( anotherView );
            }
        }
        // Clears the DXError Provider on all views that are associated with the provider.
        public void ClearColumnErrors() {
            // Per view, the helper calls a parameterless ClearErrors by reflection and then hides
            // the active editor.
            foreach( BaseView view in views ) {
                DxValidateColumnProviderHelper.ClearColumnErrors( view );
            }
        }
        public Boolean Contains( GridColumn column ) {
            return validationRules.ContainsKey( column );
        }
        /// <summary>
        /// Returns true as soon as the view's own HasColumnErrors property is true; otherwise it
        /// asks the view for the error type of every column that has a rule, including columns
        /// owned by other views, and any value other than None counts. errorCount is only compared
        /// with zero.
        /// </summary>
        public Boolean HasColumnErrors( BaseView view ) {
            Int32 errorCount    = 0;
            if( DxValidateColumnProviderHelper.HasColumnErrors( view ) ) {
                errorCount++;
            }
            if( errorCount == 0 ) {
                foreach( GridColumn column in validationRules.Keys ) {
                    if( DxValidateColumnProviderHelper.GetColumnErrorType( view, column ) == ErrorType.None ) {
                        continue;
                    }
                    errorCount++;
                }
            }
            return ( errorCount > 0 );
        }
        public void RemoveView( BaseView view ) {
            // Unlike the other two events, ValidatingEditor is detached directly rather than
            // looked up by name.
            view.ValidatingEditor       -= this.ValidatingEditor;
            RemoveEvent( view, this.validateDelegate,               "ValidateRow"         );
            RemoveEvent( view, this.invalidRowExceptionDelegate,    "InvalidRowException" );
            // Removes only the first matching entry; removing a view that was never added changes
            // nothing in the list.
            bool result                 = views.Remove( view );
        }
        /// <summary>
        /// Marks the currently focused column of each view; with no views given, every registered
        /// view is used. Each call below passes a single-element array, so it resolves to the
        /// GridColumn overload, which then loops over that one view.
        /// </summary>
        public void SetColumnError( String message, ErrorType errorType, params BaseView[] viewParams ) {
            if( viewParams.Length == 0 ) {
                foreach( BaseView view in views ) {
                    this.SetColumnError(
                        DxValidateColumnProviderHelper.FocusedColumn( view ),
                        message,
                        errorType,
                        new[] { view }
                    );
                }
            }
            else {
                foreach( BaseView view in viewParams ) {
                    this.SetColumnError(
                        DxValidateColumnProviderHelper.FocusedColumn( view ),
                        message,
                        errorType,
                        new[] { view }
                    );
                }
            }
        }
        public void SetColumnError( GridColumn column, String message, ErrorType errorType, params BaseView[] viewParams ) {
            if( viewParams.Length == 0 ) {
                foreach( BaseView view in views ) {
                    this.SetColumnError( view, column, message, errorType );
                }
            }
            else {
                foreach( BaseView view in viewParams ) {
                    this.SetColumnError( view, column, message, errorType );
                }
            }
        }
        /// <summary>
        /// The column is resolved per view, so each view's own column with this field name is
        /// marked; if a view has no such column, a null column is passed on.
        /// </summary>
        public void SetColumnError( String columnName, String message, ErrorType errorType, params BaseView[] viewParams ) {
            if( viewParams.Length == 0 ) {
                foreach( BaseView view in views ) {
                    this.SetColumnError(
                        DxValidateColumnProviderHelper.ColumnByFieldName( view, columnName ),
                        message,
                        errorType,
                        new[] { view }
                    );
                }
            }
            else {
                foreach( BaseView view in viewParams ) {
                    this.SetColumnError(
                        DxValidateColumnProviderHelper.ColumnByFieldName( view, columnName ),
                        message,
                        errorType,
                        new[] { view }
                    );
                }
            }
        }
        /// <summary>
        /// Does nothing when the view's type has no SetColumnError(GridColumn, String, ErrorType)
        /// method.
        /// </summary>
        public void SetColumnError( BaseView view, GridColumn column, String errorText, ErrorType errorType ) {
            DxValidateColumnProviderHelper.SetColumnError( view, column, errorText, errorType );
        }
        public void SetValidationRule( String fieldName, ColumnValidationRule rule, BaseView view ) {
            // The cast selects the IColumnValidator overload rather than recursing into this one.
            this.SetValidationRule( fieldName, ( IColumnValidator )rule, view );
        }
        public void SetValidationRule( String fieldName, ColumnValidationRule rule, params BaseView[] viewArray ) {
            this.SetValidationRule( fieldName, ( IColumnValidator )rule, viewArray );
        }
        /// <summary>
        /// The field name is resolved against the given view; an unknown field leaves the rules
        /// untouched. A null validator removes the column's rule, and otherwise it is added or
        /// replaced.
        /// </summary>
        public void SetValidationRule( String fieldName, IColumnValidator validator, BaseView view ) {
            GridColumn column = DxValidateColumnProviderHelper.ColumnByFieldName( view, fieldName );
            if( column == null ) {
                return;
            }
            if( validator == null ) {
                validationRules.Remove( column );
                return;
            }
            if( validationRules.ContainsKey( column ) ) {
                validationRules[column] = validator;
            }
            else {
                validationRules.Add( column, validator );
            }
        }
        public void SetValidationRule( String fieldName, IColumnValidator validator, params BaseView[] viewArray ) {
            // An empty array means every registered view; each view gets its own entry, but all
            // entries share the same validator instance, whose Column, View and RowHandle are
            // overwritten before each use.
            if( viewArray.Length > 0 ) {
                foreach( BaseView view in viewArray ) {
                    this.SetValidationRule( fieldName, validator, view );
                }
            }
            else {
                foreach( BaseView currentView in views ) {
                    this.SetValidationRule( fieldName, validator, currentView );
                }
            }
        }
        /// <summary>
        /// Runs the same logic as the grid's row event on a row chosen by the caller. The event
        /// args built here are not returned, so the outcome shows only through the error markers
        /// set on the view.
        /// </summary>
        public void ValidateRow( BaseView view, Int32 rowHandle ) {
            GuardAgainst.ArgumentIsNull( view, "view" );

            this.ValidateRow(
                view,
                new ValidateRowEventArgs(
                    rowHandle,
                    view.GetRow( rowHandle )
                )
            );
        }
        private void AddEvent( BaseView view, Delegate delegateToAdd, String eventName ) {
            GuardAgainst.ArgumentIsNull( delegateToAdd, "delegateToAdd" );
            // Looks up the event by name on the view's runtime type; when it is absent, the only
            // effect is a Debug log entry if a logger is available from the factory.
            EventInfo eventInfo  = view.GetType().GetEvent( eventName );
            if( eventInfo != null ) {
                eventInfo.AddEventHandler( view, delegateToAdd );
                return;
            }
            ILogger logger       = CreationFactory.Factory.Get<ILogger>();
            if( logger != null ) {
                logger.Log( String.Format( "Attempted to add the event {0} to the view in DxValidateColumnProvider but it doesn't exist.", eventName ), LoggerLevel.Debug );
            }
        }
        private void DoAddView( BaseView view ) {
            // The view is recorded only after its handlers are attached, so RemoveView later
            // detaches exactly these three.
            view.ValidatingEditor           += this.ValidatingEditor;
            this.AddEvent( view, this.validateDelegate,               "ValidateRow"         );
            this.AddEvent( view, this.invalidRowExceptionDelegate,    "InvalidRowException" );
            this.views.Add( view );
        }
        private GridColumn FocusedColumn( BaseView view ) {
            return DxValidateColumnProviderHelper.FocusedColumn( view );
        }
        private Int32 FocusedRowHandle( BaseView view ) {
            return DxValidateColumnProviderHelper.FocusedRowHandle( view );
        }
        private Object GetRowCellValue( BaseView view, Int32 rowHandle, GridColumn column ) {
            return DxValidateColumnProviderHelper.GetRowCellValue( view, rowHandle, column );
        }
        private void InvalidRowException( Object sender, InvalidRowExceptionEventArgs e ) {
            // Tells the grid to take no action of its own for a row that failed validation,
            // leaving the error display to the markers this class sets.
            e.ExceptionMode = ExceptionMode.NoAction;
        }
        private void RemoveEvent( BaseView view, Delegate delegateToRemove, String eventName ) {
            GuardAgainst.ArgumentIsNull( delegateToRemove, "delegateToRemove" );
            // Mirrors AddEvent; a missing event is only logged.
            EventInfo eventInfo  = view.GetType().GetEvent( eventName );
            if( eventInfo != null ) {
                eventInfo.RemoveEventHandler( view, delegateToRemove );
                return;
            }
            ILogger logger       = CreationFactory.Factory.Get<ILogger>();
            if( logger != null ) {
                logger.Log( String.Format( "Attempted to add the event {0} to the view in DxValidateColumnProvider but it doesn't exist.", eventName ), LoggerLevel.Debug );
            }
        }
        /// <summary>
        /// Runs each of this view's column rules on the row's stored cell value through the same
        /// path as an editor validation. e.Valid is only ever set to false here, and when several
        /// columns fail, the last one's ErrorText is the one kept.
        /// </summary>
        private void ValidateIndividualColumns( Object sender, ValidateRowEventArgs e ) {
            BaseView view        = sender as BaseView;
            // Columns whose rule is skipped by CanValidate or the row bound leave args as
            // constructed, and their result is taken from args.Valid.
            foreach( GridColumn currentColumn in validationRules.Keys ) {
                if( currentColumn.View != view ) {
                    continue;
                }
                BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(
                    GetRowCellValue( view, e.RowHandle, currentColumn )
                );
                this.ValidatingEditor( view, currentColumn, args );
                if( args.Valid ) {
                    continue;
                }
                e.ErrorText = args.ErrorText;
                e.Valid = false;
            }
        }
        private void ValidateRow( Object sender, ValidateRowEventArgs e ) {
            // When enabled, the column rules run first; the row validator below is only reached if
            // they left e.Valid true.
            if( ValidateAllColumnsOnRowValidate ) {
                this.ValidateIndividualColumns( sender, e );
            }
            // The row validator checks the focused column's value in the validated row, not every
            // column.
            if( RowValidator != null && sender is BaseView && e.Valid ) {
                BaseView       view          = sender as BaseView;
                ColumnValidationRule validator = RowValidator;
                GridColumn         column         = this.FocusedColumn( view );
                validator.Column              = column;
                validator.View                = view;
                validator.RowHandle           = e.RowHandle;
                // If the validator declines, e keeps whatever the column pass produced.
                if( !validator.CanValidate() ) {
                    return;
                }
                e.Valid                       = validator.Validate( GetRowCellValue( view, e.RowHandle, column ) );
                // ErrorText is copied even on success, so a passing validator can still set text
                // on e.
                e.ErrorText                   = validator.ErrorText;
                if( e.Valid ) {
                    return;
                }
                // A null column is passed here, so the failure is not attached to any particular
                // column.
                this.SetColumnError( view, null, validator.ErrorText, validator.ErrorType );
            }
        }
        private void ValidatingEditor( Object sender, BaseContainerValidateEditorEventArgs e ) {
            BaseView view        = sender as BaseView;
            // The editor being validated belongs to the focused column, so that column's rule is
            // the one applied.
            this.ValidatingEditor( view, this.FocusedColumn( view ), e );
        }
        private void ValidatingEditor( BaseView view, GridColumn column, BaseContainerValidateEditorEventArgs e ) {
            // Requires a rule for this column and a column attached to a view; otherwise e is left
            // untouched.
            if( Contains( column ) && column.View != null ) {
                IColumnValidator validator     = validationRules[column];
                validator.Column               = column;
                validator.View                 = view;
                validator.RowHandle            = this.FocusedRowHandle( view );
                if( validator.CanValidate() ) {
                    // Only an upper bound is checked, so any negative row handle also passes.
                    if( validator.RowHandle < view.RowCount ) {
                        // The cell's previous marker is cleared first, so a cell that now passes
                        // loses its old error.
                        this.SetColumnError( view, column, String.Empty, ErrorType.None );
                        Object value           = null;
                        String errorMessage    = String.Empty;
                        // The editor value is first converted to the column's type; a conversion
                        // format failure is reported as Critical without calling the validator.
                        if( !DxValidateColumnProviderHelper.ValidateValue( e.Value, column.ColumnType, out value, out errorMessage ) ) {
                            e.Valid            = false;
                            e.ErrorText        = errorMessage;
                            this.SetColumnError( view, column, e.ErrorText, ErrorType.Critical );
                        }
                        else {
                            // The validator sees the converted value, for example 42 as an Int32
                            // rather than the text "42".
                            e.Valid               = validator.Validate( value );
                            if( e.Valid ) {
                                return;
                            }
                            e.ErrorText           = validator.ErrorText;
                            this.SetColumnError( view, column, validator.ErrorText, ErrorType.Critical );
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Each method finds a view member by name on the runtime type and falls back to a neutral
    /// result when it is missing, so any BaseView subclass can be passed.
    /// </summary>
    internal static class DxValidateColumnProviderHelper {
        internal static void ClearColumnErrors( BaseView view ) {
            // GetMethod without a parameter list throws AmbiguousMatchException if the type has
            // more than one public ClearErrors overload; HideEditor runs only when the method is
            // found.
            MethodInfo method = view.GetType().GetMethod( "ClearErrors" );
            if( method != null ) {
                object result = method.Invoke( view, null );
                view.HideEditor();
            }
        }
        internal static GridColumn ColumnByFieldName( BaseView view, String fieldName ) {
            GridColumn result  = null;
            // The property is matched on both name and GridColumnCollection return type; the
            // result stays null if either is missing or the field name is not found.
            PropertyInfo  columnsProperty = view.GetType().GetProperty( "Columns", typeof( GridColumnCollection ) );
            if( columnsProperty != null ) {
                GridColumnCollection columns = ( GridColumnCollection )columnsProperty.GetValue( view, null );
                MethodInfo byNameMethod = columnsProperty.PropertyType.GetMethod(
                    "ColumnByFieldName",
                    new[] { typeof( String ) }
                );
                MethodInfo method = byNameMethod;
                if( method != null ) {
                    object columnAsObject = method.Invoke( columns, new object[] { fieldName } );
                    result = ( GridColumn )columnAsObject;
                }
            }
            return result;
        }
        internal static GridColumn FocusedColumn( BaseView view ) {
            GridColumn  result             = null;
            PropertyInfo focusedColumnProperty = view.GetType().GetProperty( "FocusedColumn" );
            if( focusedColumnProperty != null ) {
                object columnAsObject = focusedColumnProperty.GetValue( view, null );
                result = ( GridColumn )columnAsObject;
            }
            return result;
        }
        internal static Int32 FocusedRowHandle( BaseView view ) {
            // -1 is returned when the view has no FocusedRowHandle property.
            Int32 result                = -1;
            PropertyInfo  focusedRowHandleProperty = view.GetType().GetProperty( "FocusedRowHandle" );
            if( focusedRowHandleProperty != null ) {
                object handleAsObject  = focusedRowHandleProperty.GetValue( view, null );
                result                 = ( Int32 )handleAsObject;
            }
            return result;
        }
        internal static ErrorType GetColumnErrorType( BaseView view, GridColumn column ) {
            ErrorType result;
            // ErrorType.None is the fallback, so a view without this method never counts as having
            // errors in HasColumnErrors.
            MethodInfo method = view.GetType().GetMethod( "GetColumnErrorType", new[] { typeof( GridColumn ) } );
            if( method != null ) {
                object returnValue = method.Invoke( view, new object[] { column } );
                result = ( ErrorType )returnValue;
            }
            else {
                result = ErrorType.None;
            }
            return result;
        }
        /// <summary>
        /// A missing GetRowCellValue(Int32, GridColumn) method yields null, which ValidateValue
        /// treats as valid.
        /// </summary>
        internal static object GetRowCellValue( BaseView view, Int32 rowHandle, GridColumn column ) {
            MethodInfo method = view.GetType().GetMethod(
                "GetRowCellValue",
                new[] { typeof( Int32 ), typeof( GridColumn ) }
            );
            object result;
            if( method != null ) {
                result = method.Invoke( view, new Object[] { rowHandle, column } );
            }
            else {
                result = null;
            }
            return result;
        }
        internal static  bool HasColumnErrors( BaseView view ) {
            bool result;
            PropertyInfo hasColumnErrorsProperty = view.GetType().GetProperty( "HasColumnErrors" );
            if( hasColumnErrorsProperty != null ) {
                result = ( Boolean )hasColumnErrorsProperty.GetValue( view, null );
            }
            else {
                result = false;
            }
            return result;
        }
        internal static void SetColumnError( BaseView view, GridColumn column, String errorText, ErrorType errorType ) {
            MethodInfo method = view.GetType().GetMethod(
                "SetColumnError",
                new [] { typeof( GridColumn ), typeof( String ), typeof( ErrorType ) }
            );
            if( method != null ) {
                object result = method.Invoke( view, new Object[] { column, errorText, errorType } );
            }
        }
        /// <summary>
        /// Returns true with value set to the raw value when rawValue is null, already of the
        /// column's type, or of a type the column's converter cannot read. Only a FormatException,
        /// thrown directly or as the inner exception of the converter's error, turns into false
        /// with its message; any other exception is thrown again. Example: the string "42" for an
        /// Int32 column converts to 42 and returns true, while "4x" fails with a format message and
        /// returns false.
        /// </summary>
        internal static bool ValidateValue( object rawValue, Type columnType, out object value, out String errorMessage ) {
            value            = rawValue;
            errorMessage     = String.Empty;
            if( rawValue == null ) {
                return true;
            }
            bool result      = true;
            Type rawValueType = rawValue.GetType();
            if( rawValueType != columnType ) {
                TypeConverter converter  = TypeDescriptor.GetConverter( columnType );
                // Unconvertible inputs are passed through unchanged and reported as valid, leaving
                // any further checking to the column's validator.
                if( !converter.CanConvertFrom( rawValueType ) ) {
                    return result;
                }
                try {
                    value                = converter.ConvertFrom( rawValue );
                }
                catch( Exception e ) {
                    result               = false;
                    if( e is FormatException ) {
                        errorMessage     = e.Message;
                    }
                    else if( e.InnerException != null ) {
                        if( e.InnerException is FormatException ) {
                            errorMessage = e.InnerException.Message;
                        }
                        else {
                            throw e;
                        }
                    }
                    else {
                        throw e;
                    }
                }
            }
            return result;
        }
    }
}
