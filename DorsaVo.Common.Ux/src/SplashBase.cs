/*
 * Shows a splash form on a thread of its own and passes status texts to it from the caller's
 * thread. InitializeSplash checks the command-line flag, creates the subclass, optionally
 * positions it and calls Run. Run builds the SplashForm, loads the image, sets the location and
 * the status styling in that order, then starts a thread whose ShowDialog makes it the form's UI
 * thread. Later calls such as EnqueueStatusText and Close are forwarded to that form, and Close
 * blocks until the form signals that it has closed. Subclasses supply the product information and
 * may override the image and styling hooks.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux
{
	public abstract class SplashBase
	{
		/// <summary>
		/// int.MinValue in both center fields means no position was given, so the form is centered
		/// on the screen instead.
		/// </summary>
		private int centerLeft = int.MinValue;
		private int centerTop = int.MinValue;
		private Thread splashThread;
		private bool drawProductName;

		protected SplashBase()
		{
		}

		protected SplashForm SplashForm { get; private set; }
		protected abstract IProductInformation ProductInformation { get; }
		public void Close()
		{
			this.Close(string.Empty);
		}

		public void SetScreenPosition(int centerLeft, int centerTop)
		{
			this.centerLeft = centerLeft;
			this.centerTop = centerTop;
		}

		/// <summary>
		/// Returns null (the default of T) when DoNotShowSplash is set; otherwise the splash is
		/// already running on its own thread when it is returned. A position is applied only when
		/// both coordinates are above int.MinValue.
		/// </summary>
		public static T InitializeSplash<T>(int centerLeft, int centerTop)
			where T : SplashBase
		{
			T splashScreen = default(T);

			var commandLineArguments = new SplashCommandLine();
			new CommandLineArguments(commandLineArguments, false);

			if (commandLineArguments.DoNotShowSplash != false)
				return splashScreen;

			splashScreen = Activator.CreateInstance<T>();

			if (centerLeft > int.MinValue && centerTop > int.MinValue)
				splashScreen.SetScreenPosition(centerLeft, centerTop);

			splashScreen.Run();

			return splashScreen;
		}
		public static T InitializeSplash<T>()
			where T : SplashBase
		{
			return InitializeSplash<T>(int.MinValue, int.MinValue);
		}
		/// <summary>
		/// The text is queued before AllowToClose because the form drops new texts once closing is
		/// allowed, and the 500 ms minimum keeps this last message visible before the form shuts.
		/// The caller then blocks until the form's OnClosed sets the wait handle.
		/// </summary>
		public void Close(string text)
		{
			if (string.IsNullOrEmpty(text) == false)
				this.EnqueueStatusText(text, (int) 500);

			this.SplashForm.AllowToClose();
			this.SplashForm.SplashClosedWaitHandle.WaitOne();
		}

		public void EnqueueStatusText(string text)
		{
			this.EnqueueStatusText(text, 0);
		}

		public void EnqueueStatusText(string text, int timeSpan)
		{
			this.SplashForm.EnqueueStatusText(text, timeSpan);
		}

		/// <summary>
		/// Hide and Show marshal onto the splash thread when called from another thread, because
		/// the form belongs to the thread that runs ShowDialog.
		/// </summary>
		public void Hide()
		{
			if (this.SplashForm.InvokeRequired)
			{
				Action hideAction = delegate()
					{
						this.SplashForm.HideForm();
						return;
					};
				var q = this.SplashForm.Invoke(hideAction);
			}
			else
			{
				this.SplashForm.HideForm();
			}
		}

		/// <summary>
		/// Order matters here: the SplashImage setter sizes the form, SetSplashScreenLocation needs
		/// that size to center it, and the status location reads SplashImage. Each call creates a
		/// new SplashForm and a new thread.
		/// </summary>
		public void Run()
		{
			this.SplashForm = new SplashForm();

			this.LoadSplashScreenImage();
			this.SetSplashScreenLocation();
			this.SetSplashStatusOptions();

			this.splashThread = new Thread(this.SplashThreadMain);
			this.splashThread.Priority = ThreadPriority.AboveNormal;
			this.splashThread.Start();
		}

		private void SetSplashScreenLocation()
		{
			// Centers the form on the given point; for example, centerLeft 800 with a form 400
			// pixels wide gives Left 600.
			if (this.centerLeft > int.MinValue && this.centerTop > int.MinValue)
			{
				this.SplashForm.StartPosition = FormStartPosition.Manual;
				this.SplashForm.Left = this.centerLeft - (int) (this.SplashForm.Width / 2);
				this.SplashForm.Top = this.centerTop - (int) (this.SplashForm.Height / 2);
			}
			else
			{
				this.SplashForm.StartPosition = FormStartPosition.CenterScreen;
			}
		}

		public void Show()
		{
			if (this.SplashForm.InvokeRequired)
			{
				Action showAction = delegate()
					{ this.SplashForm.ShowForm();
						return;
					};
				var q = this.SplashForm.Invoke(showAction);
			}
			else
			{
				this.SplashForm.ShowForm();
			}
		}

		protected virtual void LoadSplashScreenImage()
		{
			var splashImage = BrandingHelper.GetSplashAboutScreenImage(ProductInformation, out drawProductName);

			this.SplashForm.SplashImage = splashImage;
		}

		protected virtual void SetSplashStatusHaloTextColor()
		{
			this.SplashForm.TextHaloColor = ColorHelper.BrimetoCorporateYellow;
		}

		protected virtual void SetSplashStatusIsHaloText()
		{
			this.SplashForm.IsHaloText = true;
		}

		protected virtual void SetSplashStatusOpacity()
		{
			this.SplashForm.Opacity = 1.0D;
		}

		protected virtual void SetSplashStatusTextColor()
		{
			this.SplashForm.TextColor = ColorHelper.DarkenUp(ColorHelper.BrimetoCorporateBlue, 0.5f);
		}

		protected void SetSplashStatusTextLocation(Point point)
		{
			this.SplashForm.StatusLocation = point;
		}
		protected virtual void SetSplashStatusTextLocation()
		{
			this.SetSplashStatusTextLocation(0);
		}
		protected virtual void SetSplashStatusTextLocation(int additionalHeight)
		{
			var splashScreen = this.SplashForm.SplashImage;
			if (splashScreen == null)
			{
				this.SplashForm.StatusLocation = new Point(10, 10);
				return;
			}

			var statusLocation = new Point(200, splashScreen.Height - StringUxHelper.GetApproximateCharacterHeightForFont(this.SplashForm.Font) - (splashScreen.Height - BrandingHelper.CopyrightXLocation) - 10);
			// A result off the top or left edge falls back to (10, 10), the same point used when
			// there is no image.
			if (statusLocation.X >= 0 && statusLocation.Y >= 0)
			{
				this.SplashForm.StatusLocation = statusLocation;
				return;
			}

			this.SplashForm.StatusLocation = new Point(10, 10);

		}

		protected virtual void SetSplashStatusTrasparencyKey()
		{
			this.SplashForm.TransparencyKey = Color.Empty;
		}

		private void SetSplashStatusOptions()
		{
			this.SetSplashStatusTextLocation();
			this.SetSplashStatusIsHaloText();
			this.SetSplashStatusTextColor();
			this.SetSplashStatusHaloTextColor();
			this.SetSplashStatusTrasparencyKey();
			this.SetSplashStatusOpacity();
		}

		/// <summary>
		/// ShowDialog runs the form's message loop on this thread and returns only when the form
		/// closes.
		/// </summary>
		private void SplashThreadMain()
		{
			var splashResults = this.SplashForm.ShowDialog();

		}

		private delegate void Action();
	}
}
