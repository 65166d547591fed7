/*
 * Holds one status text and how long the worker pauses after drawing it; a time of zero or less
 * means no pause.
 */
using System;

namespace DorsaVo.Common.Ux
{
	public class SplashStatusTextItem
	{
		// Fields
		public readonly TimeSpan MinimumTimeSpanDisplayed;
		public readonly string Text;

		// Methods
		public SplashStatusTextItem(string text, TimeSpan minimumTimeSpanDisplayed)
		{
			this.Text = text;
			this.MinimumTimeSpanDisplayed = minimumTimeSpanDisplayed;
		}

		public SplashStatusTextItem(string text) : this(text, TimeSpan.Zero)
		{
		}
	}
}
