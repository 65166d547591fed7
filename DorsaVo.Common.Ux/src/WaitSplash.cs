/*
 * A splash without product information takes its image from a localized resource looked up by this
 * type and places the status text at the fixed point (10, 25), near the top-left corner.
 */
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using System.Drawing;

namespace DorsaVo.Common.Ux
{
	public class WaitSplash : SplashBase
	{
		// Methods
		public WaitSplash()
		{
		}

		protected override IProductInformation ProductInformation
		{
			get { return null; }
		}

		protected override void LoadSplashScreenImage()
		{
			var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
			this.SplashForm.SplashImage = localization.Get<Image>("splashBrimetoDirect", this.GetType());
		}

		protected override void SetSplashStatusTextLocation()
		{
			this.SetSplashStatusTextLocation(new Point(10, 25));
		}
	}
}
