using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
	/// <summary>
	/// Control that moves a sparkle-like highlight back and forth over a colored background.
	/// </summary>
	public class SparkleMarqueeBar : Control
	{
		#region ScrollAlignmentMode enum

		/// <summary>
		/// Represents a vertical or horizontal sparkle marquee.
		/// </summary>
		public enum ScrollAlignmentMode
		{
			/// <summary>
			/// Sparkle moves back and forth horizontally.
			/// </summary>
			Horizontal,

			/// <summary>
			/// Sparkle moves back and forth vertically.
			/// </summary>
			Vertical
		}

		#endregion

		#region Defaults

		private const int defaultHeight = 10;
		private const int defaultSparkleGradientLength = 50;
		private const int defaultSparkleLength = 10;
		private const int defaultSpeedInterval = 30;
		private const int defaultStepInPixels = 2;
		private const int defaultWidth = 150;
		private const int minSparkleGradientLength = 30;
		private readonly Color defaultBackColor = ColorHelper.BrimetoCorporateBlue;

		#endregion

		#region Fields

		private readonly bool initializing;

		private IContainer components;
		private ScrollAlignmentMode scrollAlignment;
		private Bitmap sparkleBitmap;
		private Color sparkleColor;
		private int sparkleGradientLength;
		private int sparkleLength;
		private int speedInterval;
		private int stepLocation;
		private Timer timer;

		#endregion

		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of <see cref="SparkleMarqueeBar" />.
		/// </summary>
		public SparkleMarqueeBar()
		{
			initializing = true;
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			Left = 0;
			Top = 0;
			Width = defaultWidth;
			Height = defaultHeight;
			StepInPixels = defaultStepInPixels;
			sparkleLength = defaultSparkleLength;
			sparkleGradientLength = defaultSparkleGradientLength;
			BackColor = defaultBackColor;
			sparkleColor = ColorHelper.BrimetoLightBlue;
			speedInterval = defaultSpeedInterval;
			SparkleMode = SparkleMode.Standard;
			StepInPixels = defaultStepInPixels;
			InitializeComponent();
			timer.Interval = SpeedInterval;
			if (DesignMode)
			{
				timer.Enabled = false;
			}
			else
			{
				timer.Enabled = Enabled;
			}
			initializing = false;

			GenerateBitmap();
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether the direction of sparkle movement is reversed.
		/// </summary>
		[Category("Behavior")]
		[Description("Gets or sets a value indicating whether the direction of sparkle movement is reversed.")]
		[DefaultValue(false)]
		public bool ReversionDirection { get; set; }

		/// <summary>
		/// Gets or sets the sparkle scrolling alignment.
		/// </summary>
		[Category("Appearance")]
		[Description("Gets or sets the sparkle scrolling alignment.")]
		[DefaultValue(ScrollAlignmentMode.Horizontal)]
		public ScrollAlignmentMode ScrollAlignment
		{
			get { return scrollAlignment; }
			set
			{
				scrollAlignment = value;
				GenerateBitmap();
			}
		}

		/// <summary>
		/// Gets or sets the sparkle color for the <see cref="SparkleMarqueeBar" />.
		/// </summary>
		/// <value>The color of the sparkle.</value>
		[Category("Appearance")]
		[Description("Gets or sets the sparkle color for the SparkleMarqueeBar.")]
		public Color SparkleColor
		{
			get { return sparkleColor; }
			set
			{
				if (sparkleColor == value)
				{
					return;
				}
				sparkleColor = value;
				GenerateBitmap();
			}
		}

		/// <summary>
		/// Gets or sets the length of each end of the sparkle gradient area.
		/// </summary>
		/// <value>The length of the sparkle gradient.</value>
		/// <remarks>
		/// 	<para>There will be one gradient of this length before and after <see cref="SparkleLength" />.</para>
		/// </remarks>
		[Category("Appearance")]
		[Description("Gets or sets the length of each end of the sparkle gradient area.")]
		[DefaultValue(defaultSparkleGradientLength)]
		public int SparkleGradientLength
		{
			get { return sparkleGradientLength; }
			set
			{
				if (sparkleGradientLength == value)
				{
					return;
				}
				if (value < minSparkleGradientLength)
				{
					sparkleGradientLength = minSparkleGradientLength;
				}
				else
				{
					sparkleGradientLength = value;
				}
				GenerateBitmap();
			}
		}

		/// <summary>
		/// Gets or sets the length of the solid color sparkle area.
		/// </summary>
		/// <value>The length of the sparkle.</value>
		/// <remarks>
		/// 	<para>This length doesn't include the gradient on the left or right ends.
		/// The gradient areas are defined by the <see cref="SparkleGradientLength" /> property.</para>
		/// </remarks>
		[Category("Appearance")]
		[Description("Gets or sets the length of the solid color sparkle area.")]
		[DefaultValue(defaultSparkleLength)]
		public int SparkleLength
		{
			get { return sparkleLength; }
			set
			{
				if (sparkleLength == value)
				{
					return;
				}
				if (value < 0)
				{
					sparkleLength = 0;
				}
				else
				{
					sparkleLength = value;
				}
				GenerateBitmap();
			}
		}

		/// <summary>
		/// Gets or sets how the sparkle moves when it gets to the end of it's client width.
		/// </summary>
		[Category("Behavior")]
		[Description("Gets or sets how the sparkle moves when it gets to the end of it's client width.")]
		[DefaultValue(SparkleMode.Standard)]
		public SparkleMode SparkleMode { get; set; }

		/// <summary>
		/// Gets or sets the number of milliseconds between each step.
		/// </summary>
		[Category("Behavior")]
		[Description("Gets or sets the number of milliseconds between each step.")]
		[DefaultValue(defaultSpeedInterval)]
		public int SpeedInterval
		{
			get { return speedInterval; }
			set
			{
				speedInterval = value;
				if (timer == null)
				{
					return;
				}
				timer.Interval = speedInterval;
			}
		}

		/// <summary>
		/// Gets or sets the number of pixels the sparkle moves during each step.
		/// Smaller numbers will result in smoother display.
		/// </summary>
		[Category("Behavior")]
		[Description("Gets or sets the number of pixels the sparkle moves during each step. Smaller numbers will result in smoother display.")]
		[DefaultValue(defaultStepInPixels)]
		public int StepInPixels { get; set; }
		#endregion

		#region Protected Methods

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				if (sparkleBitmap != null)
				{
					sparkleBitmap.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.BackColorChanged" /> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected override void OnBackColorChanged(EventArgs e)
		{
			GenerateBitmap();
			base.OnBackColorChanged(e);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.EnabledChanged" /> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			timer.Enabled = Enabled;
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.Paint" /> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs" /> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (sparkleBitmap != null)
			{
				var graphics = e.Graphics;
				var rectangle = ClientRectangle;
				if (scrollAlignment == ScrollAlignmentMode.Horizontal)
				{
					rectangle.X = rectangle.Width - stepLocation;
					rectangle.Width = stepLocation;
					graphics.DrawImage(sparkleBitmap, stepLocation, 0, ClientRectangle, GraphicsUnit.Pixel);
					graphics.DrawImage(sparkleBitmap, 0, 0, rectangle, GraphicsUnit.Pixel);
				}
				else
				{
					rectangle.Y = rectangle.Height - stepLocation;
					rectangle.Height = stepLocation;
					graphics.DrawImage(sparkleBitmap, 0, stepLocation, ClientRectangle, GraphicsUnit.Pixel);
					graphics.DrawImage(sparkleBitmap, 0, 0, rectangle, GraphicsUnit.Pixel);
				}
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.SizeChanged" /> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			GenerateBitmap();
			base.OnSizeChanged(e);
		}
		#endregion

		#region Private Methods

		private void ForceDesignModeInvalidate()
		{
			if (!DesignMode)
			{
				return;
			}
			timer.Enabled = true;
			Invalidate();
			timer.Enabled = false;
		}

		private void GenerateBitmap()
		{
			if (initializing)
			{
				return;
			}
			if (sparkleBitmap != null)
			{
				sparkleBitmap.Dispose();
				sparkleBitmap = null;
			}
			if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
			{
				return;
			}
			using (var graphics = Graphics.FromHwnd(Handle))
			{
				sparkleBitmap = new Bitmap(
					ClientRectangle.Width,
					ClientRectangle.Height,
					graphics);
			}
			using (Brush brush = new SolidBrush(BackColor))
			{
				using (Brush brush2 = new SolidBrush(sparkleColor))
				{
					var clientRectangle = ClientRectangle;
					var rect = ClientRectangle;
					var rectangle3 = ClientRectangle;
					var mode = LinearGradientMode.Vertical;
					if (scrollAlignment == ScrollAlignmentMode.Horizontal)
					{
						mode = LinearGradientMode.Horizontal;
						clientRectangle.Width = GetTotalSparkleLength();
						rect.Width = SparkleGradientLength;
						rectangle3.X = SparkleGradientLength + SparkleLength;
						rectangle3.Width = SparkleGradientLength;
					}
					else
					{
						mode = LinearGradientMode.Vertical;
						clientRectangle.Height = GetTotalSparkleLength();
						rect.Height = SparkleGradientLength;
						rectangle3.Y = SparkleGradientLength + SparkleLength;
						rectangle3.Height = SparkleGradientLength;
					}
					using (Brush brush3 = new System.Drawing.Drawing2D.LinearGradientBrush(rect, BackColor, sparkleColor, mode))
					{
						using (Brush brush4 = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle3, sparkleColor, BackColor, mode))
						{
							using (var bitmapGraphics = Graphics.FromImage(sparkleBitmap))
							{
								bitmapGraphics.FillRectangle(brush, ClientRectangle);
								bitmapGraphics.FillRectangle(brush2, clientRectangle);
								bitmapGraphics.FillRectangle(brush3, rect);
								bitmapGraphics.FillRectangle(brush4, rectangle3);
							}
						}
					}
				}
			}
			if (DesignMode)
			{
				ForceDesignModeInvalidate();
			}
		}

		private int GetTotalSparkleLength()
		{
			return SparkleLength + (SparkleGradientLength * 2);
		}

		private void IncrementStep()
		{
			if (ReversionDirection)
			{
				stepLocation -= StepInPixels;
			}
			else
			{
				stepLocation += StepInPixels;
			}
			if (ScrollAlignment == ScrollAlignmentMode.Horizontal)
			{
				IncrementStep(ClientSize.Width);
			}
			else
			{
				IncrementStep(ClientSize.Height);
			}
		}

		private void IncrementStep(int length)
		{
			switch (SparkleMode)
			{
				case SparkleMode.Standard:
					if (!ReversionDirection
						&& stepLocation > length)
					{
						stepLocation = 0;
					}
					else if (ReversionDirection && stepLocation <= 0)
					{
						stepLocation = length;
					}
					break;
				case SparkleMode.Cylon:
					if (!ReversionDirection && stepLocation > (length - GetTotalSparkleLength())
						|| ReversionDirection
						&& stepLocation < 0)
					{
						ReversionDirection = !ReversionDirection;
					}
					break;
			}
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			timer = new Timer(components);
			timer.Tick += timerTick;
		}

		private void timerTick(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			IncrementStep();
			Invalidate();
		}
		#endregion
	}
}
