/*
 * A borderless form shows a splash image and redraws a status text over it. Callers on any thread
 * enqueue texts. Each enqueue adds an item to a locked queue and releases a semaphore, and a
 * background worker started on load waits on that semaphore, draws each text on the form's thread
 * and sleeps for its minimum display time. AllowToClose releases the semaphore once more, so after
 * draining the queue the worker ends and closes the form. OnClosed then signals the wait handle
 * that callers block on and restores the cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Security.Permissions;
using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Notification;
using DorsaVo.Common.Services;


namespace DorsaVo.Common.Ux
{
	public class SplashForm : Form
	{
		/// <summary>
		/// Holds the original image; every status redraw starts from a fresh clone of it, so
		/// earlier texts do not pile up.
		/// </summary>
		private Image splashImage;
		private bool allowToClose = false;
		private readonly ManualResetEvent splashClosedEvent = new ManualResetEvent(false);
		/// <summary>
		/// Counts the queued texts plus the one extra release from AllowToClose; the worker takes
		/// one count on each pass of its loop.
		/// </summary>
		private readonly Semaphore splashItemsSemaphore = new Semaphore(0, int.MaxValue);
		private readonly Queue<SplashStatusTextItem> splashTextQueue = new Queue<SplashStatusTextItem>();
		private readonly Font statusFont = SystemFonts.StatusFont;
		private readonly CursorStack cursorStack;
		private readonly object synchronizationObject = new object();
		private Point statusLocation = new Point();
		/// <summary>
		/// Becomes true once a caller sets a location with a positive coordinate; while it is
		/// false, ResetImageSize recomputes a default location from the form height.
		/// </summary>
		private bool statusLocationSet;
		private IContainer components;
		private BackgroundWorker backgroundWorker;
		private PictureBox splashPicture;

		public SplashForm()
		{
			this.InitializeComponent();
			this.cursorStack = new CursorStack(this);
		}

		public bool IsHaloText { get; set; }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WaitHandle SplashClosedWaitHandle
		{
			get { return this.splashClosedEvent; }
		}

		public Image SplashImage
		{
			get { return this.splashImage; }
			set
			{
				this.splashImage = value;
				// The picture box gets a clone, so the copy that is drawn on can be disposed and
				// replaced without touching the original.
				this.SplashPicture = (Image) this.splashImage.Clone();
			}
		}

		private Image SplashPicture
		{
			get { return this.splashPicture.Image; }
			set
			{
				this.splashPicture.Image = value;
				// Sizes the form to the new image, matching the picture box, which resizes itself
				// through AutoSize.
				this.Width = value.Width;
				this.Height = value.Height;
				this.ResetImageSize();
			}
		}

		public Point StatusLocation
		{
			get
			{
				// A location of zero or less on both axes counts as unset, so the default may be
				// recomputed before it is returned.
				if (this.statusLocation.X <= 0 && this.statusLocation.Y <= 0)
					this.ResetImageSize();

				return this.statusLocation;
			}
			set
			{
				// ResetImageSize runs before the assignment, so the value given here is the one
				// that stays. A value such as (0, 0) leaves statusLocationSet false, and later
				// reads fall back to the default.
				this.ResetImageSize();
				this.statusLocation = value;
				this.statusLocationSet = value.X > 0 || value.Y > 0;
			}
		}

		[
			SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true),
			SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true)
		]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();

				if (this.splashClosedEvent != null)
					this.splashClosedEvent.Dispose();

				if (this.splashItemsSemaphore != null)
					this.splashItemsSemaphore.Dispose();

				if (this.statusFont != null)
					this.statusFont.Dispose();
			}
			base.Dispose(disposing);
		}

		public Color TextColor { get; set; }

		public Color TextHaloColor { get; set; }

		/// <summary>
		/// From this point new texts are ignored, but texts already in the queue are still drawn
		/// before the worker exits.
		/// </summary>
		public void AllowToClose()
		{
			this.allowToClose = true;
			this.splashItemsSemaphore.Release();

		}
		public void EnqueueStatusText(string text)
		{
			if (this.allowToClose == true)
				return;

			lock (this.synchronizationObject)
			{
				this.splashTextQueue.Enqueue(new SplashStatusTextItem(text));
				// Releasing inside the lock keeps the semaphore count in step with the queue.
				this.splashItemsSemaphore.Release();
			}

		}

		public void EnqueueStatusText(string text, int minimumTimeToDisplayInMilliseconds)
		{
			if (this.allowToClose == true)
				return;

			lock (this.synchronizationObject)
			{
				this.splashTextQueue.Enqueue(new SplashStatusTextItem(text, new TimeSpan(0, 0, 0, 0, minimumTimeToDisplayInMilliseconds)));
				this.splashItemsSemaphore.Release();
			}
		}

		public void HideForm()
		{
			// Hides the form by shrinking it to zero size, so the modal loop keeps running;
			// ShowForm restores the picture's size.
			this.Width = 0;
			this.Height = 0;
		}
		public void ShowForm()
		{
			this.Width = this.SplashPicture.Width;
			this.Height = this.SplashPicture.Height;
		}
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			this.splashClosedEvent.Set();
			this.cursorStack.Pop();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (!this.DesignMode)
				this.backgroundWorker.RunWorkerAsync();

			this.cursorStack.PushWait();
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			while (true)
			{
				// With texts A and B queued and AllowToClose called, the count is 3. The first two
				// passes dequeue A and B, and the third finds the queue empty and breaks, which
				// raises RunWorkerCompleted and closes the form.
				this.splashItemsSemaphore.WaitOne();
				SplashStatusTextItem splashTextItem = null;

				lock (this.synchronizationObject)
				{
					if ((this.allowToClose) && (this.splashTextQueue.Count == 0))
						break;

					splashTextItem = this.splashTextQueue.Dequeue();
				}

				// Drawing runs on the form's thread, one text at a time (a worker started on a second
				// UI thread reports on the thread pool under Mono). The sleep below delays the next
				// dequeue, and that delay is what keeps this text visible.
				this.Invoke(new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged), this.backgroundWorker, new ProgressChangedEventArgs(0, splashTextItem));

				// An item with a zero minimum time is followed at once by the next item.
				if (splashTextItem.MinimumTimeSpanDisplayed <= TimeSpan.Zero)
					continue;

				Thread.Sleep(splashTextItem.MinimumTimeSpanDisplayed);
			}
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			SplashStatusTextItem status = (SplashStatusTextItem) e.UserState;
			// Invalidate and DoEvents repaint the picture before a fresh copy of the image is
			// drawn on.
			this.splashPicture.Invalidate();
			Application.DoEvents();
			this.PrintStatusTextOverSplashImage(status);
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.Close();
		}

		private void PrintStatusTextOverSplashImage(SplashStatusTextItem statusTextItem)
		{

			// Disposes the previous drawn copy before replacing it with a new clone; assigning the
			// clone also resizes the form.
			if (this.SplashPicture != null)
				this.SplashPicture.Dispose();

			this.SplashPicture = (Image) this.SplashImage.Clone();

			if (this.IsHaloText)
			{
				HaloText.DrawText(this.SplashPicture, statusTextItem.Text, this.StatusLocation, this.TextColor, this.TextHaloColor, this.statusFont, FontStyle.Regular);
				return;
			}

			Graphics g = Graphics.FromImage(this.SplashPicture);
			using (var brush = new SolidBrush(this.TextColor))
				g.DrawString(statusTextItem.Text, this.statusFont, brush, this.statusLocation);
		}

		private void ResetImageSize()
		{
			this.splashPicture.Left = 0;
			this.splashPicture.Top = 0;

			this.Width = this.splashPicture.Width;
			this.Height = this.splashPicture.Height;
			if (!this.statusLocationSet)
				this.statusLocation = new Point(BrandingHelper.CopyrightXLocation, Convert.ToInt32((this.Height - this.statusFont.GetHeight()) - 45));
		}

		private void InitializeComponent()
		{
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.splashPicture = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.splashPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			// 
			// splashPicture
			// 
			this.splashPicture.Location = new System.Drawing.Point(0, 0);
			this.splashPicture.Margin = new System.Windows.Forms.Padding(0);
			this.splashPicture.Name = "splashPicture";
			this.splashPicture.Size = new System.Drawing.Size(400, 35);
			this.splashPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.splashPicture.TabIndex = 9;
			this.splashPicture.TabStop = false;
			// 
			// SplashForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 35);
			this.ControlBox = false;
			this.Controls.Add(this.splashPicture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TransparencyKey = System.Drawing.Color.Transparent;
			((System.ComponentModel.ISupportInitialize)(this.splashPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
