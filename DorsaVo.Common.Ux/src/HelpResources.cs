using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
	/// <summary>
	/// Provides methods to execute help resource related tasks.
	/// </summary>
	public static class HelpResources
	{
		#region Public properties
		/// <summary>
		/// Resolves a fresh instance from the factory on every read.
		/// </summary>
		public static IProductInformation ProductInformation
		{
			get {	return CreationFactory.Factory.GetInterfacedInstance<IProductInformation>(); }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Access online support
		/// </summary>
		public static void AccessOnLineSupport()
		{
			Execute(CustomerInteropType.OnlineSupport);
		}

		/// <summary>
		/// Active desktop email client with recipients set to support email.
		/// </summary>
		public static void ContactTechSupport()
		{
			Execute(CustomerInteropType.EmailTechSupport);
		}

		/// <summary>
		/// Execute the companies website link using the default web browser.
		/// </summary>
		public static void GoToCompanyWebSite()
		{
			Execute(CustomerInteropType.CompanyWebSite);
		}

		/// <summary>
		/// View advanced current config (system file info: using system process file msinfo32.exe).
		/// </summary>
		public static void ViewSystemInfo()
		{
			// Starts the system information tool by file name. Any failure to start it comes out
			// of this call as an exception.
			System.Diagnostics.Process.Start("msinfo32.exe");
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Shows a message only when Execute returns false and LastErrorMessage is not blank. A
		/// failure with a blank message stays silent.
		/// </summary>
		private static void Execute(CustomerInteropType customerInteropType)
		{
			CustomerInterop customerInterop = CreationFactory.Factory.Get<CustomerInterop>();
			try
			{
				if (!customerInterop.Execute(customerInteropType) && !string.IsNullOrWhiteSpace(customerInterop.LastErrorMessage))
				{
					INotification notification = CreationFactory.Factory.GetInterfacedInstance<INotification>();
					notification.ShowModal(new ShowMessageEventArgs(customerInterop.LastErrorMessage));
				}
			}
			finally
			{
				// The instance goes back to the factory even if showing the notification throws.
				CreationFactory.Factory.Release(customerInterop);
			}
		}
		#endregion
	}
}
