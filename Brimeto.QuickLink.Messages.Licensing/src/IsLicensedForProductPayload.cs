/*
 * Message payload that adds no members or behavior to ProductPayloadBase and only inherits what
 * that base class provides.
 */
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class IsLicensedForProductPayload : ProductPayloadBase
    {
        #region Constructors

        public IsLicensedForProductPayload()
        {
        }

        #endregion Constructors
    }
}
