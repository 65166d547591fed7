using System.IO;
using System.Windows.Forms;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Ensures a file must exist.
    /// </summary>
    public class FileMustExistValidationRule : BaseStandardValidationRule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FileMustExistValidationRule"/> class.
        /// </summary>
        public FileMustExistValidationRule()
            : base()
        {

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if valid, false if not.</returns>
        public override bool Validate( Control control, object value )
        {
            // Localization must be set before validating, because the error text is always taken
            // from it.
            GuardAgainst.ValueIsNull(Localization, "Localization");
            bool rc = true;
            // A null value becomes an empty path. File.Exists returns false for empty, invalid or
            // inaccessible paths and for directories, so all of these fail.
            string path = string.Empty;
            if (value != null)
            {
                path = value.ToString();
            }

            if (!File.Exists(path))
            {
                rc = false;
                this.ErrorText = Localization.Get<string>("ErrorPathExists", typeof(FileMustExistValidationRule));
            }
            return rc;
        }

        #endregion
    }
}
