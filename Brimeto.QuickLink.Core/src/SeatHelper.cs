// Stands in for the missing SeatHelper: the names of the license (seat) elements inside the message credentials.
namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Element names of the license a message is sent under, as StandardMessageHeader writes them
    /// into the credentials.
    /// </summary>
    public static class SeatHelper
    {
        public const string SeatElementName = QuickLinkMessageConstants.MessageCredentialsLicense;

        public const string LicenseTypeNodeName = QuickLinkMessageConstants.MessageCredentialsLicenseType;

        public const string LicenseOwnerIdNodeName = QuickLinkMessageConstants.MessageCredentialsOwnerID;
    }
}
