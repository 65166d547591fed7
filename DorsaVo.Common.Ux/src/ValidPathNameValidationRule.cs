using System.IO;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Rule for validating valid path names
    /// </summary>
    public class ValidPathNameValidationRule : InvalidCharactersValidationRule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidPathNameValidationRule"/> class,
        /// based on the difference between the full set of characters and all those that the Path class
        /// declares to be valid, as well as * and ? which for some reason are missing.  Often used with
        /// a dialog that only allows browsing so only minimal validation is required to assure allowed folders.
        /// </summary>
        /// <param name="allowBlank">if set to <c>true</c> [allow blank].</param>
        public ValidPathNameValidationRule( bool allowBlank )
            : base(allowBlank, Path.GetInvalidPathChars())
        {
            // Path.GetInvalidPathChars does not list * or ?, so they are added here. Separators
            // and drive colons still pass, since a path needs them.
            invalidCharacters.Add('*');
            invalidCharacters.Add('?');
        }

        #endregion
    }
}
