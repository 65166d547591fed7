/*
 * Layout rule that fails on null, empty or whitespace-only values and sets a critical error with
 * the localized can-not-be-blank text.
 */
using System;

using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Data.Ux
{
	public class NotBlankLayoutValidationRule : LayoutValidationRule
	{
		public NotBlankLayoutValidationRule()
			: base()
		{
		}

		public override bool Validate(System.Windows.Forms.Control control, object value)
		{
			bool isValid = true;

			string stringValue = String.Empty;
			if (value != null)
			{
				stringValue = value.ToString();
			}

			if (String.IsNullOrEmpty(stringValue.Trim()))
			{
				isValid = false;
				this.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;

				// The enum member's name serves as the resource key, looked up for this rule's
				// runtime type.
				string canNotBeBlankUxResourceIdentifier = DataErrors.CanNotBeBlank.ToString();
				this.ErrorText = this.Localization.Get<string>(canNotBeBlankUxResourceIdentifier, this.GetType());
			}

			return isValid;
		}
	}
}
