/*
 * Gives the splash screen its product details by overriding the base class's ProductInformation
 * property, which builds a QuickLinkProductInformation on first read and keeps it for later reads.
 */
namespace Brimeto.QuickLink.Client.Ux
{
    using Brimeto.QuickLink.Core;
    using Interface = DorsaVo.Common.Interface;
    using Ux = DorsaVo.Common.Ux;

    public class QuickLinkSplash : Ux.SplashBase
    {
        private Interface.IProductInformation productInformation;

        public QuickLinkSplash()
            : base()
        {
        }

        protected override Interface.IProductInformation ProductInformation
        {
            get
            {
                // The first read creates the instance, and later reads return that same cached
                // object.
                if (this.productInformation == null)
                {
                    this.productInformation = new QuickLinkProductInformation();
                }

                return this.productInformation;
            }
        }
    }
}
