// Stands in for the missing MessageHeaderTypeEnum: the licensing message ids (agent 150) the client manager sends.
using Brimeto.QuickLink.Messages.Licensing;

namespace Brimeto.QuickLink.Client
{
    public enum MessageHeaderTypeEnum
    {
        e_requestConvertLegacyLicense = LicensingMessageIds.ConvertLegacyLicense,
        e_requestGetUserSeat = LicensingMessageIds.RequestUserSeatID,
        e_requestReleaseUserSeat = LicensingMessageIds.ReleaseUserSeatID,
        e_requestUserHasASeat = LicensingMessageIds.UserHasASeatID,

        // Looked for by name in the hub's answers; they are not message ids.
        e_responseConvertLegacyLicense = -1,
        e_response_SERVER_ERROR = -2
    }
}
