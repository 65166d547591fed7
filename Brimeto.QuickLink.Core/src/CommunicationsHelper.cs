/*
 * Provides a service wait timeout in milliseconds, two classes carrying backup and restore
 * progress, and a mapping of products to a combo seat. GetWaitTimeout reads a minute count from
 * shared state or, failing that, from the system configuration store. It range-checks the
 * configured value, stores it back in state and converts it to milliseconds. The progress info
 * class is a plain settable carrier whose properties the hub event copies at construction, and
 * ComboSeat groups QL40 and AgGPS under the combo seat owner and every other product under the
 * common base.
 */
using System;
using System.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// CommunicationsHelper
    /// 
    /// Static helper for generic communication problems. Instead of floating in your namespace.global.methods
    /// you can attach these methods to Brimeto.QuickLink.Core.CommunicationsHelper.X.
    /// </summary>
    public static class CommunicationsHelper
    {
        #region public methods
        /// <summary>
        /// GetWaitTimeout
        /// 
        /// Improved performance by using state and create rules to ensure sane usage of 
        /// timeouts on waiting for service responses.
        /// </summary>
        public static int GetWaitTimeout()
        {
            // Fallback in minutes when neither state nor the configuration store supplies a value.
            int delay = 2;//default 2 minutes
            
            IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            // A value already held in state is returned without the range check below.
            if (state != null && state.Contains(Finish.ProductComponentWaitTimeout))
            {
                delay = state.GetState<int>(Finish.ProductComponentWaitTimeout);
            }
            else
            {
                IConfigurationStore ics = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
                if(ics != null)
                {
                    if (ics.ValueExists(ConfigurationStoreType.System, Finish.ProductCachePath, Finish.ProductComponentWaitTimeout))
                    {
                        delay = ics.Read<int>(ConfigurationStoreType.System, Finish.ProductCachePath, Finish.ProductComponentWaitTimeout, 1);
                    }
                }

                // Applies to the configured value and the default alike; for example, a stored 1
                // is logged and replaced by 2.
                if (delay < 2 || delay > 3600000)
                {
                    EventBroker.Log(string.Format("CommunicationsHelper GetWaitTimeout : WaitTimeout must be between {0} minutes and {1} minutes: setting to {0}", 2, 3600000), LoggerLevel.Info);
                    delay = 2;
                }

                // Writing the value back to state makes later calls take the first branch and skip
                // the configuration store.
                if (state != null)
                {
                    state.SetState(Finish.ProductComponentWaitTimeout, delay);
                }
            }
            // Converts minutes to milliseconds, multiplying as long before the cast back to int;
            // for example, 5 minutes gives 300000.
            return (int) ((long) delay * (long) 60000);
        }
        #endregion
    }

    /// <summary>
    /// Hub event built from a progress info object; a null argument leaves every property at its
    /// default.
    /// </summary>
    public class HubEventInfoBackupRestoreProgress : IHubEvent
    {
        public HubEventInfoBackupRestoreProgress(HubEventBackupRestoreProgressInfo hubEventRestoreProgressInfo)
        {
            if (hubEventRestoreProgressInfo != null)
            {
                // Each property is copied one by one, so a property added to both classes must
                // also be copied here.
                Product          = hubEventRestoreProgressInfo.Product;
                HubEvent         = hubEventRestoreProgressInfo.HubEvent;
                SourceLocation   = hubEventRestoreProgressInfo.SourceLocation;
                InitiatedBy      = hubEventRestoreProgressInfo.InitiatedBy;
                ID               = hubEventRestoreProgressInfo.ID;
                OverallPercent   = hubEventRestoreProgressInfo.OverallPercent;
                SecondaryPercent = hubEventRestoreProgressInfo.SecondaryPercent;
                IsDone           = hubEventRestoreProgressInfo.IsDone;
                Notes            = hubEventRestoreProgressInfo.Notes;
            }
        }

        #region IHubEvent Members
        public Product Product
        {
            get;
            set;
        }

        public HubEvent HubEvent
        {
            get;
            set;
        }

        public string SourceLocation
        {
            get;
            set;
        }

        public string InitiatedBy
        {
            get;
            set;
        }

        public int ID
        {
            get;
            set;
        }

        public int OverallPercent
        {
            get;
            set;
        }
        public int SecondaryPercent
        {
            get;
            set;
        }

        public bool IsDone
        {
            get;
            set;
        }
        public string Notes
        {
            get;
            set;
        }

        /// <summary>
        /// HubEvent and InitiatedBy are not included in the text.
        /// </summary>
        public override string ToString()
        {
            string doString = string.Format("Product:{0}, ID:{1}, Notes:{2},SourceLocation:{3}, IsDone:{4}, OverallPercent={5}, SecondaryPercent={6}"
                , this.Product, this.ID, this.Notes, this.SourceLocation, this.IsDone, this.OverallPercent, this.SecondaryPercent);
            return doString;

        }
        #endregion
    }

    /// <summary>
    /// Plain mutable carrier with the same properties as the hub event, whose constructor copies
    /// from it.
    /// </summary>
    public class HubEventBackupRestoreProgressInfo
    {
        public HubEventBackupRestoreProgressInfo()
        {}

        public Product Product
        {
            get;
            set;
        }

        public HubEvent HubEvent
        {
            get;
            set;
        }

        public string SourceLocation
        {
            get;
            set;
        }

        public string InitiatedBy
        {
            get;
            set;
        }

        public int ID
        {
            get;
            set;
        }

        public int OverallPercent
        {
            get;
            set;
        }
        public int SecondaryPercent
        {
            get;
            set;
        }

        public bool IsDone
        {
            get;
            set;
        }
        public string Notes
        {
            get;
            set;
        }

        public override string ToString()
        {
            string doString = string.Format("Product:{0}, ID:{1}, Notes:{2},SourceLocation:{3}, IsDone:{4}, OverallPercent={5}, SecondaryPercent={6}"
                , this.Product, this.ID, this.Notes, this.SourceLocation, this.IsDone, this.OverallPercent, this.SecondaryPercent);
            return doString;

        }
    }

    /// <summary>
    /// Groups products that share the combo seat owner.
    /// </summary>
    public static class ComboSeat
    {
        /// <summary>
        /// Returns the combo seat owner for products that belong to the combo seat, otherwise the common based product.
        /// </summary>
        /// <param name="product">The Product being used to determine the product's ComboSeat.</param>
        /// <returns></returns>
        public static Product GetProductComboSeat(Product product)
        {
            // Only QL40 and AgGPS map to the owner; every other product, including ComboSeatOwner
            // itself, maps to CommonBased.
            if (product == Product.QL40 || product == Product.AgGPS)
                return Product.ComboSeatOwner;
            
            return Product.CommonBased;
        }
        /// <summary>
        /// Members of the Combo seat... so this doesn't include the ComboSeatOwner itself...
        /// </summary>
        /// <param name="comboProduct"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        public static bool IsMemberOf(Product comboProduct, Product product)
        {
            // Because the owner maps to CommonBased, IsMemberOf(ComboSeatOwner, ComboSeatOwner) is
            // false, while IsMemberOf(CommonBased, p) is true for any p that is not QL40 or AgGPS.
            return GetProductComboSeat(product) == comboProduct;            
        }

        public static bool ProductIsMemberOfComboSeat(Product product)
        {
            // True only for QL40 and AgGPS.
            return GetProductComboSeat(product) != Product.CommonBased;
        }

        public static bool IsCombo(Product Product)
        {
            // Checks for the owner itself, unlike the membership methods, which never count it.
            return Product == Product.ComboSeatOwner;
        }
    }

}
