namespace Brimeto.QuickLink.Client
{
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;
    using Brimeto.QuickLink.Core;
    using Brimeto.QuickLink.Messages.Licensing;

    using System.Net;

    /// <summary>
    /// The QL Client communications interface.
    /// </summary>
    public interface IQuickLinkClientCommunicationsManager : IDorsaVoCommunicationsManager, IQuickLinkCommunicationsManager
    {
        /// <summary>
        /// Gets the name of the product which use quick link hubs.
        /// </summary>
        string ProductsWhichUseQuickLinkFileName { get; }

        /// <summary>
        /// Get the end point of the server.
        /// </summary>
        IPEndPoint ServerEndPoint { get; }

        #region Public Methods and Operators

        /// <summary>
        /// Disconnects from the server.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Gets the name of the hub.
        /// </summary>
        /// <param name="isUserDefined">
        /// Whether the hub name is user defined.
        /// </param>
        /// <returns>
        /// The hub name.
        /// </returns>
        string GetHubName(out bool isUserDefined);

        /// <summary>
        /// Gets the hub name.
        /// </summary>
        /// <returns>
        /// The hub name.
        /// </returns>
        string GetHubName();

        /// <summary>
        /// GetBasicLicenseInformation gets the basic information about the owner.
        /// </summary>
        void GetBasicLicenseInformation();

        /// <summary>
        /// GetBasicLicenseInformationPayload gets the basic information about the owner.
        /// </summary>
        /// <returns>A payload with the license information</returns>
        BasicLicenseInfoPayload GetBasicLicenseInformationPayload();

        /// <summary>
        /// Returns the hubs' list of products that use QuickLink, as defined by the implementation;
        /// the file it is read from is named by ProductsWhichUseQuickLinkFileName.
        /// </summary>
        QuickLinkProductList GetProductListWhichUseQuickLink();

        /// <summary>
        /// Returns the products licensed through QuickLink as an EnumList of Product values, kept
        /// separate from the list of products that merely use QuickLink.
        /// </summary>
        EnumList<Product> GetProductsLicensedInQuickLink();
        #endregion
    }

    
}
