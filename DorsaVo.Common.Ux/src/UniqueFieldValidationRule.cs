using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Xpo;
using DorsaVo.Common.Data;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Validation rule for ensuring that a field value is unique within persistence, for a given XPO-backed database
    /// </summary>
    public class UniqueFieldValidationRule<T> : NotBlankValidationRule where T : QPDataObject
    {
        private readonly QPDataObject data;
        private readonly string fieldDisplay;
        private readonly string fieldName;
        private readonly string typeDisplay;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UniqueFieldValidationRule&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="fieldDisplay">The field display.</param>
        /// <param name="typeDisplay">The type display.</param>
        /// <param name="data">The data.</param>
        public UniqueFieldValidationRule( Session session, string fieldName, string fieldDisplay, string typeDisplay, QPDataObject data )
        {
            // Only the session is required. Field names, display texts and the data object are
            // stored unchecked, and data may be null.
            GuardAgainst.ValueIsNull(session, "session");
            // Default to false
            AllowBlank = false;
            // A null InvalidChars skips the character check. Set it after construction to enable
            // that check.
            InvalidChars = null;
            this.typeDisplay = typeDisplay;
            this.fieldDisplay = fieldDisplay;
            Session = session;
            this.fieldName = fieldName;
            this.data = data;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether [allow blank].
        /// </summary>
        /// <value><c>true</c> if [allow blank]; otherwise, <c>false</c>.</value>
        public bool AllowBlank { get; set; }

        /// <summary>
        /// Gets or sets the invalid chars.
        /// </summary>
        /// <value>The invalid chars.</value>
        public System.Collections.Generic.IEnumerable<char> InvalidChars { get; set; }

        /// <summary>
        /// Gets or sets the session.
        /// </summary>
        /// <value>The session.</value>
        public Session Session { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool Validate( Control control, object value )
        {
            bool rc = true;
            // With AllowBlank true, the not-blank check of the base rule is skipped.
            if (!AllowBlank)
            {
                rc = base.Validate(control, value);
            }
            if (rc)
            {
                if (InvalidChars != null && value != null)
                {
                    string errorText;
                    // ContainsOnlyValidCharacters fills errorText with the localized message when
                    // a character is rejected.
                    rc = StringHelper.ContainsOnlyValidCharacters(value.ToString(), InvalidChars, Localization, out errorText);
                    if (!rc)
                    {
                        ErrorType = ErrorType.Critical;
                        ErrorText = errorText;
                    }
                }
            }
            // The database is queried only after the local checks pass.
            if (rc) //still good
            {
                CriteriaOperator co;
                // Without a data object, any matching row counts as a duplicate. With one, its own
                // row is excluded by UniqueID, so saving an unchanged value passes.
                if (data == null)
                {
                    // The field name is formatted into the criteria text, so it must be a property
                    // name of T. The value is passed as a parameter.
                    co = CriteriaOperator.Parse(string.Format("{0} like ?", fieldName), new object[] {value});
                }
                else
                {
                    co = CriteriaOperator.Parse(string.Format("UniqueID != ? and {0} like ?", fieldName), new object[] {data.UniqueID, value});
                }
                // InTransaction evaluates the criteria together with the session's uncommitted
                // changes, so values added or changed in this session but not yet saved also
                // count.
                XPCollection<T> checkValue = new XPCollection<T>( PersistentCriteriaEvaluationBehavior.InTransaction, Session, co);
                try
                {
                    if (checkValue != null)
                    {
                        // Reading Count loads the collection. The finally block disposes it even
                        // when the query throws.
                        if (checkValue.Count > 0)
                        {
                            this.ErrorType = ErrorType.Critical;
                            // {0} receives the field display text and {1} the type display text.
                            // The key is looked up on the open generic type, so every T shares the
                            // same message.
                            this.ErrorText = string.Format(base.Localization.Get<string>("ErrorNotUnique", typeof( UniqueFieldValidationRule<> )), fieldDisplay, typeDisplay);
                            rc = false;
                        }
                    }
                }
                finally
                {
                    if (checkValue != null)
                    {
                        checkValue.Dispose();
                    }
                }
            }

            return rc;
        }

        #endregion
    }
}
