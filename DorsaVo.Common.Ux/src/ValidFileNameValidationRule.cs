using System.IO;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Rule for validating a valid file name
    /// </summary>
    public class ValidFileNameValidationRule : InvalidCharactersValidationRule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidFileNameValidationRule"/> class
        /// using the characters the framework declares to be invalid in file names, as well as * and ?.
        /// </summary>
        /// <param name="allowBlank">if set to <c>true</c> [allow blank].</param>
        public ValidFileNameValidationRule( bool allowBlank )
            : base(allowBlank, Path.GetInvalidFileNameChars())
        {
            // The wildcards are added to the set from Path.GetInvalidFileNameChars, so names
            // containing * or ? always fail.
            invalidCharacters.Add('*');
            invalidCharacters.Add('?');
        }

        #endregion
    }
}
