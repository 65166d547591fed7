/*
 * Checks that no persisted T already holds the given value in a named field. Error state is reset
 * on every call. An empty value fails as blank. Otherwise a new session on the shared data layer
 * is queried, and any match fails with a not-unique message.
 */
using System;

using DevExpress.XtraEditors.DXErrorProvider;

using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

using DevExpress.XtraEditors.Controls;

namespace DorsaVo.Common.Data.Ux
{
	public class UniquePropertyValidationRule<T> : ValidationRule
	{
		protected ILocalization localization;
		private string uniqueFieldName;

		public UniquePropertyValidationRule(string uniqueFieldName)
		{
			this.uniqueFieldName = uniqueFieldName;
			this.localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
		}

		public override bool Validate(System.Windows.Forms.Control control, object value)
		{
			this.ErrorType = ErrorType.None;
			this.ErrorText = string.Empty;

			bool isUnique;

			string stringValue = String.Empty;
			if (value != null)
			{
				stringValue = value.ToString();
			}

			// Whitespace is not trimmed here, so "  " is checked for uniqueness rather than
			// rejected as blank.
			if (String.IsNullOrEmpty(stringValue))
			{
				isUnique = false;
				this.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
				this.ErrorText = localization.Get<string>(DataErrors.CanNotBeBlank.ToString(), typeof(UniquePropertyValidationRule<>));
			}
			else
			{
				using (Session session = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer))
				{
					// The field name goes into the criteria text, while the value is passed as a
					// parameter. For field Code and value "A1", this gives [Code] = ? with "A1".
					CriteriaOperator criteria = CriteriaOperator.Parse(String.Format("[{0}] = ?", this.uniqueFieldName), stringValue);

					T o = session.FindObject<T>(PersistentCriteriaEvaluationBehavior.InTransaction, criteria);
					if (o == null)
					{
						isUnique = true;
					}
					else
					{
						isUnique = false;
						this.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
						this.ErrorText = localization.Get<string>(DataBaseErrors.NotUnique.ToString(), typeof(EmployeeBase));
					}
				}
			}

			return isUnique;
		}
	}
}
