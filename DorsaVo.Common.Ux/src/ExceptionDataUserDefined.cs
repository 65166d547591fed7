/*
 * Supplies a user-defined tab for the exception handler: a control where the user enters whom to
 * call and sees the current log. InitializeUI fills the control from the machine configuration
 * store and the logger. FinalizeUI writes the contact fields back, and Data turns the control's
 * contents into text. Each of these does nothing, or returns an empty string, until UserInterface
 * has created the control.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools.Extensions;

namespace DorsaVo.Common.Ux
{
	[Inject]
	public class ExceptionDataUserDefined : IExceptionHandlerUserDefined
	{
		public ExceptionDataUserDefined(IConfigurationStore configurationStore, ILocalization localization)
		{
			this.configurationStore = configurationStore;
			this.localization = localization;
		}


		#region Private Methods

		/// <summary>
		/// Contact lines are emitted only when DoCallUser is set. The customer number, a blank
		/// line, then the log caption and log text always follow. With DoCallUser false, the text
		/// starts with the customer number line.
		/// </summary>
		private string GetData()
		{
			if (this.userControl == null)
			{
				return String.Empty;
			}

			var data = new StringBuilder();
			if (userControl.DoCallUser)
			{
				data.AppendLineFormat("{0}: {1}",this.userControl.PersonToCallCaption, this.userControl.PersonToCall);
				data.AppendLineFormat("{0}: {1}", this.userControl.CompanyNameCaption, this.userControl.PersonToCallCompanyName);
				data.AppendLineFormat("{0}: {1}", this.userControl.PhoneNumberCaption, this.userControl.PhoneNumber);
			}

			data.AppendLineFormat("{0}: {1}", this.userControl.CustomerNumberCaption, this.userControl.CustomerNumber);
			data.AppendLine();
			data.AppendFormat("{0}{1}{2}", this.userControl.LogMessagesCaption, Environment.NewLine, this.userControl.LogMessageText);

			return data.ToString();
		}

		#endregion

		#region ExceptionUserData Members

		public string TabText
		{
			get
			{
				return this.localization.Get<string>("TabText", this.GetType());
			}
		}

		public string Data
		{
			get
			{
				return this.GetData();
			}
		}

		public UserControl UserInterface
		{
			get
			{
				if (this.userControl == null)
				{
					// Created on first access and then reused, so the other members all work on
					// this one instance.
					this.userControl = new ExceptionDataUserDefinedUserControl();
				}

				return this.userControl;
			}
		}

		public void FinalizeUI()
		{
			if (this.userControl == null)
			{
				return;
			}

			configurationStore.Write(ConfigurationStoreType.Machine, "ExceptionHandlerUserDefined", "PersonToCall", this.userControl.PersonToCall);
			// The company name is stored only when it differs, case-sensitively, from the
			// setting-manager value. That value therefore stays the default that InitializeUI
			// falls back to.
			if (String.Compare(this.userControl.PersonToCallCompanyName, this.GetCompanyName(), false) != 0)
			{
				configurationStore.Write(ConfigurationStoreType.Machine, "ExceptionHandlerUserDefined", "PersonToCallCompanyName", this.userControl.PersonToCallCompanyName);
			}
			configurationStore.Write(ConfigurationStoreType.Machine, "ExceptionHandlerUserDefined", "PhoneNumber", this.userControl.PhoneNumber);
		}

		private string GetCompanyName()
		{
			// When no ISettingManager is bound, the factory is not asked for one and the company
			// name is empty.
			ISettingManager settingManager = CreationFactory.Factory.IsInterfaceBound<ISettingManager>() ? CreationFactory.Factory.GetInterfacedInstance<ISettingManager>() : null;
			if (settingManager != null)
			{
				return settingManager.Get<string>("PersonToCallCompanyName");
			}

			return String.Empty;
		}

		public void InitializeUI()
		{
			if (this.userControl == null)
			{
				return;
			}

			this.userControl.PersonToCall = configurationStore.Read(ConfigurationStoreType.Machine, "ExceptionHandlerUserDefined", "PersonToCall", String.Empty);
			// With nothing stored yet, the company name falls back to the setting-manager value.
			this.userControl.PersonToCallCompanyName = configurationStore.Read(ConfigurationStoreType.Machine, "ExceptionHandlerUserDefined", "PersonToCallCompanyName", this.GetCompanyName());
			this.userControl.PhoneNumber = configurationStore.Read(ConfigurationStoreType.Machine, "ExceptionHandlerUserDefined", "PhoneNumber", String.Empty);
			this.userControl.LogMessageText = this.GetLogMessageText();
		}

		/// <summary>
		/// Builds the session start time in local time and in UTC, a blank line, then every log
		/// entry the logger returns as one string.
		/// </summary>
		private string GetLogMessageText()
		{
			ILogger logger = CreationFactory.Factory.GetInterfacedInstance<ILogger>();
			StringBuilder logEntriesText = new StringBuilder();
			logEntriesText.AppendLineFormat("Log session started {0}", logger.LogSessionStarted);
			logEntriesText.AppendLineFormat("Log session started (UTC) {0}", logger.LogSessionStartedUtc);
			logEntriesText.AppendLine();
			logEntriesText.Append(logger.GetLogEntriesAsString());

			return logEntriesText.ToString();
		}

		#endregion

		private IConfigurationStore configurationStore;

		private ILocalization localization;

		private ExceptionDataUserDefinedUserControl userControl;
	}
}
