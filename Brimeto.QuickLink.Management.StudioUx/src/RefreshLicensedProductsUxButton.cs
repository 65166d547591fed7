/*
 * Clears the cached list of licensed products, both the value in shared state and the file the
 * client keeps, then asks the UI to rebuild itself. The next reader of the product list has to
 * fetch it again.
 */
using System.IO;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Management.StudioUx
{
    [StudioUxFeature("RefreshProducts", "RefreshProductsName", "Image.Common.RefreshBlue", "RibbonPageLicensing", 
                     "RibbonPageGroupManage", 100,  LaunchMethod = "RefreshProducts", ShowWait = false, 
                     ImageOverlayName = "Overlay.Common.License", OverlayPosition = OverlayPosition.BottomRight)]
	public class RefreshLicensedProductsUxButton
	{
        public static void RefreshProducts(object data)
        {
            DoRefreshProduts();
        }

        private static void DoRefreshProduts()
        {
            IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            state.RemoveState(Constants.LicensedProducts);
            IQuickLinkClientCommunicationsManager quickLinkClient = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();
            // File.Delete does not throw when the file does not exist, so pressing the button
            // twice is harmless.
            File.Delete(quickLinkClient.ProductsWhichUseQuickLinkFileName);
            // The reset is fired last, after both caches are gone, so the rebuilt UI cannot pick
            // up the old product list.
            EventBroker.Fire(Constants.EventBroker_ResetUX);
        }
	}
}
