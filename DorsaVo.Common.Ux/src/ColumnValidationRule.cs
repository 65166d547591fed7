/*
 * A column rule that accepts every value, because Validate always returns true. Its
 * IColumnValidator error members read and write the base class's ErrorText and ErrorType.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    public class ColumnValidationRule : ColumnValidationRuleBase, IColumnValidator
    {
        public ColumnValidationRule(string name) : base(name) { }

        public ColumnValidationRule() : this(string.Empty) { }

        /// <summary>
        /// Always returns true, so a subclass has to override this to reject anything.
        /// </summary>
        public override bool Validate(object value)
        {
            return true;
        }

        /// <summary>
        /// This explicit implementation is reachable only through an IColumnValidator reference and
        /// stores nothing itself.
        /// </summary>
        string IColumnValidator.ErrorText
        {
            get { return base.ErrorText; }
            set { base.ErrorText = value; }
        }

        DevExpress.XtraEditors.DXErrorProvider.ErrorType IColumnValidator.ErrorType
        {
            get {return base.ErrorType; }
            set { base.ErrorType = value;}
        }
    }
}
