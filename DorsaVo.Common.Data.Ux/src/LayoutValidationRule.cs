/*
 * Validation rules for controls in a DevExpress data layout. The base adds a layout control and a
 * display name. LayoutValidationRule fetches a localization service lazily, on first use. The
 * invalid-characters rule rejects blank input when blanks are not allowed. Otherwise it hands the
 * character check to a string helper and copies that helper's message into ErrorText.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Data.Ux
{
	public abstract class LayoutValidationRuleBase : ValidationRule
	{
		protected LayoutValidationRuleBase ()
			: base()
		{
		}

		public DataLayoutControl LayoutControl { get; set; }

		public string ControlDisplayName { get; set; }
	}

	public class LayoutValidationRule : LayoutValidationRuleBase
	{
		private ILocalization localization;

		public LayoutValidationRule()
			: base()
		{
		}

		protected ILocalization Localization
		{
			get
			{
				// Resolved once and cached, so later reads reuse the same instance.
				if (localization == null)
				{
					localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
				}

				return localization;
			}
		}
	}

	public class InvalidCharactersLayoutValidationRule : LayoutValidationRule
	{
		private bool allowBlank;
		protected List<char> invalidCharacters;

		protected ILocalization localization;

		public InvalidCharactersLayoutValidationRule(bool allowBlank, char[] invalidCharacters)
		{
			this.allowBlank = allowBlank;
			// Copies the array into a list, so later changes to the caller's array do not affect
			// the rule.
			this.invalidCharacters = new List<char>(invalidCharacters);
			this.localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
		}

		public override bool Validate(Control control, object value)
		{
			bool isValidString = true;

			string stringValue = String.Empty;
			if (value != null)
			{
				// The value is trimmed, so input made only of spaces counts as blank; null becomes
				// an empty string.
				stringValue = value.ToString().Trim();
			}

			if (!allowBlank && stringValue.Length == 0)
			{
				this.ErrorType = ErrorType.Critical;
				return false;
			}

			string invalidCharactersMessage;
			isValidString = Tools.StringHelper.ContainsOnlyValidCharacters(stringValue, invalidCharacters, localization, out invalidCharactersMessage);

			if (!isValidString)
			{
				this.ErrorType = ErrorType.Critical;
				this.ErrorText = invalidCharactersMessage;
			}

			return isValidString;
		}
	}
}
