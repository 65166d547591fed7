/*
 * Lists the license lock actions: lock, unlock, and a forced unlock with two names.
 */
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    #region Enums
    public enum LicenseLock
    {
        Lock,
        Unlock,
        ForceUnlock,
        /// <summary>
        /// An alias with the same value as ForceUnlock, so the two compare equal.
        /// </summary>
        UnlockForce = ForceUnlock
    } // end LicenseLock
    #endregion
} // end Brimeto.QuickLink.Messages.Management
