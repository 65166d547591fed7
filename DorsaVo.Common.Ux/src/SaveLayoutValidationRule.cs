/*
 * Validates a layout name typed in the save dialog. The inherited rules reject blanks and
 * characters that cannot appear in a folder name, and then any name equal to a protected layout is
 * refused.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
using System.IO;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    public class SaveLayoutValidationRule : InvalidCharactersValidationRule
    {
        /// <summary>
        /// Blanks are disallowed. The forbidden set is the platform's invalid path characters plus
        /// separators and wildcards, so the accepted name can be used as a directory name.
        /// </summary>
        public SaveLayoutValidationRule()
            : base(false, (new string(Path.GetInvalidPathChars()) + @"\/:*?<>""|").ToCharArray())
        {
        }

        /// <summary>
        /// Must be assigned before Validate, which iterates over it once the inherited checks pass.
        /// </summary>
        public List<string> LayoutsThatCannotBeAltered { get; set; }

        public ILocalization Localization { get; set; }

        public override bool Validate(Control control, object value)
        {
            GuardAgainst.ValueIsNull(Localization, "Localization");
            string valueAsString = value.ToString().Trim();
            bool isValid = base.Validate(control, value);
            if (isValid)
            {
                // Each protected name is compared with the trimmed input. The first match sets an
                // error naming that layout and stops the loop.
                foreach (string item in LayoutsThatCannotBeAltered)
                    if(DevExpress.XtraEditors.DXErrorProvider.ValidationHelper.Validate(valueAsString,ConditionOperator.Equals,item,null,null,false))
                {
                    isValid = false;
                    base.ErrorText = string.Format(Localization.Get<string>("layoutInputBoxLayoutNameProhibited", GetType()), item);
                    break;
                }
            }
            return isValid;
        }
    }
}
