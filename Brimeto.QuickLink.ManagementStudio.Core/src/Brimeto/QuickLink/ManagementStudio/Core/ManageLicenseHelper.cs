/*
 * Supports a license-management UI by combining a ClientLicensingManager taken from the global
 * factory with the hub communications manager. A caller typically fetches available changes or
 * products and lets the user set DeltaValue on each item. LicenseChangeSummary then builds a
 * display table of the non-zero deltas, using GetTargetSeatCount for final counts, and
 * ProcessChanges validates, checks roles and either creates or modifies the license. The license
 * read from the licensing manager is cached for the instance's lifetime, while LicenseState is
 * recomputed on every read. Problems reach the user either as a direct QpMessageBox warning or as
 * an EventBroker ShowMessage event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Licensing;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.ManagementStudio.Core
{
    /// <summary>
    /// Role checks go through ICurrentUser.IsInRole with fixed role names, and the only
    /// per-instance state is the cached license and the last computed license state.
    /// </summary>
    public class ManageLicenseHelper
    {
        private readonly IQuickLinkClientCommunicationsManager clientCommunications;
        private readonly ClientLicensingManager clientLicensingManager;
        private readonly ICurrentUser currentUser;
        /// <summary>
        /// Overwritten on every read of LicenseState, so it only holds the value from the most
        /// recent read.
        /// </summary>
        private LicenseState licenseState;
        private readonly ILocalization localization;
        private readonly ILogger logger;
        private readonly IState state;
        /// <summary>
        /// Filled on first read of the UniLicense property and reused afterwards; once non-null it
        /// is not refreshed for this instance.
        /// </summary>
        private UniLicense uniLicense;

        // Most of the time this class is instantiated, and the license state is not changed. Always instantiating the
        // license state can cause an exception error on startup.

        public ManageLicenseHelper(ICurrentUser currentUser, ILogger logger, IState state, ILocalization localization,
                                   IQuickLinkClientCommunicationsManager clientCommunications)
        {
            // The licensing manager comes from the global factory rather than from the constructor
            // parameters, so every instance uses whatever ClientLicensingManager the factory
            // supplies.
            clientLicensingManager = CreationFactory.Factory.Get<ClientLicensingManager>();
            this.currentUser = currentUser;
            this.clientCommunications = clientCommunications;
            this.localization = localization;
            this.logger = logger;
            this.state = state;
        }

        public LicenseState LicenseState
        {
            get
            {
                // Reading the property fills the license cache even when the borrowed-seats branch
                // below decides the result.
                UniLicense temp = UniLicense;
                // Borrowed seats take precedence over the license type, so a Normal license with
                // borrowed seats still reports BorrowedHub.
                if (clientLicensingManager.LicenseHasBorrowedSeats())
                {
                    licenseState = LicenseState.BorrowedHub;
                }
                else if (temp == null || temp.UniLicenseType == UniLicenseType.Temporary)
                {
                    // A missing license is treated the same as a temporary one.
                    licenseState = LicenseState.Temporary;
                }
                else if (temp.UniLicenseType == UniLicenseType.Normal)
                {
                    licenseState = LicenseState.Normal;
                }
                else
                {
                    // Any other license type is logged as a warning and falls back to Normal, so
                    // callers always get one of the three states.
                    EventBroker.Log("Logical error in License Management: trying to manage license for state other than 'Normal', 'Temporary' and 'BorrowedHub'.", LoggerLevel.Warning);
                    licenseState = LicenseState.Normal;
                }

                return licenseState;
            }
        }

        private UniLicense UniLicense
        {
            get
            {
                // Because the cache test is for null, a null result from the licensing manager is
                // requested again on the next read.
                if (uniLicense == null)
                {
                    uniLicense = clientLicensingManager.UniLicense;
                }

                return uniLicense;
            }
        }

        /// <summary>
        /// Check if the user has to necessary role(s) to change the Hub Name
        /// </summary>
        /// <returns>True if the user has the necessary role(s), false if not</returns>
        public bool CanSetHubName()
        {
            // The QuickLink Administrator role alone is enough; otherwise Hub Administrator
            // decides. Neither check is scoped to a product, unlike
            // UserIsAuthorizedToMakeLicenseChanges.
            if (currentUser.IsInRole("QuickLink Administrator"))
            {
                return true;
            }
            return currentUser.IsInRole("Hub Administrator");
        }

        /// <summary>
        /// Gets product fee changes
        /// </summary>
        /// <param name="activationCode">Activation code passed to the licensing manager.</param>
        public ProductAvailableChangesList GetAvailableChanges(string activationCode, out bool successful)
        {
            // successful is set by the licensing manager and should be checked before the result
            // is used, as TransactionWillReturnAllLicenseSeats does.
            return clientLicensingManager.GetAvailableChanges(activationCode, out successful);
        }

        public List<Product> GetAvailableProducts(string activationCode, out bool successful)
        {
            // Unlike GetAvailableChanges, this passes the communications manager through to the
            // licensing manager.
            return clientLicensingManager.GetAvailableProducts(activationCode, clientCommunications, out successful);
        }

        public QuickLinkProductList GetProductListWhichUseQuickLink()
        {
            return clientCommunications.GetProductListWhichUseQuickLink();
        }

        /// <summary>
        /// Gives the seat count after applying delta. With LicensedCount 10 and delta 3, Buy gives
        /// 13 and Sell gives 7; any other change type subtracts from AvailableDelta instead, so
        /// AvailableDelta 5 and delta 2 gives 3.
        /// </summary>
        public static long GetTargetSeatCount(ChangeItemBase item, long delta, SeatChangeType changeType)
        {
            switch (changeType)
            {
                case SeatChangeType.Buy:
                    return item.LicensedCount + delta;
                case SeatChangeType.Sell:
                    return item.LicensedCount - delta;
                default:
                    return item.AvailableDelta - delta;
            }
        }

        public DataSet InitializeTakenSeatsDataset()
        {
            // Stays null when the send fails, so callers receive null rather than an empty
            // DataSet; SeatsInUse accepts that null and returns 0.
            DataSet ds = null;

            // send request for taken seats
            QuickLinkMessage<RequestUsedSeatDataSetPayload> request =
                new QuickLinkMessage<RequestUsedSeatDataSetPayload>(new RequestUsedSeatDataSetPayload(Product.All, true), ManagementMessageType.RequestUsedSeatDataSet, AgentIdentification.Management, MustRespondType.Always, new MessageVector(MessageVectorEnum.Server));

            string response;
            // The request asks the server for used-seat data across all products and requires a
            // reply; the response is parsed only when SendMessage reports success.
            if (clientCommunications.SendMessage(request, out response))
            {
                QuickLinkMessage<DataSetPayload> qResponse = new QuickLinkMessage<DataSetPayload>(response);
                // SeatsInUse reads this DataSet's UsedSeats table through its Product, AccessType,
                // TimesInUse and LicenseCount columns.
                ds = qResponse.Payload.GetDataSet();
            }

            return ds;
        }

        /// <summary>
        /// Builds a one-table DataSet named Seats for display; column names key the row values and
        /// captions are the shown headers, with ChangeType and Delta both captioned Change.
        /// </summary>
        public DataSet LicenseChangeSummary(ProductAvailableChanges productAvailableChanges)
        {
            DataSet ds = new DataSet();
            DataTable takenSeatDataTable = new DataTable("Seats");
            DataTableCollection dataSetTables = ds.Tables;
            dataSetTables.Add(takenSeatDataTable);
            DataColumn column = new DataColumn("ChangeType", typeof(string));
            column.Caption = "Change";
            DataColumnCollection dataColumnCollection = takenSeatDataTable.Columns;
            dataColumnCollection.Add(column);
            column = new DataColumn("AccessType", typeof(string));
            column.Caption = "Product";
            dataColumnCollection = takenSeatDataTable.Columns;
            dataColumnCollection.Add(column);
            column = new DataColumn("Current", typeof(int));
            column.Caption = "Authorized";
            dataColumnCollection = takenSeatDataTable.Columns;
            dataColumnCollection.Add(column);
            column = new DataColumn("Delta", typeof(int));
            column.Caption = "Change";
            dataColumnCollection = takenSeatDataTable.Columns;
            dataColumnCollection.Add(column);
            column = new DataColumn("Target", typeof(int));
            column.Caption = "Final";
            dataColumnCollection = takenSeatDataTable.Columns;
            dataColumnCollection.Add(column);
            // Only items with a non-zero DeltaValue produce rows, so a set with no changes yields
            // a table with columns but no rows.
            foreach (ChangeItemBase changeItem in productAvailableChanges)
            {
                if (changeItem.DeltaValue != 0)
                {
                    string productDetails = changeItem.DisplayName();
                    // License change items are labelled by their access type rather than by their
                    // own DisplayName.
                    if (changeItem is LicenseChangeItem)
                    {
                        productDetails = AccessTypeHelper.DisplayName(((LicenseChangeItem)changeItem).AccessType);
                    }

                    // Values follow the column order above. For a Sell of 2 from 10 licensed seats
                    // the row reads Current 10, Delta 2, Target 8.
                    takenSeatDataTable.Rows.Add(
                        SeatChangeTypeHelper.DisplayName(changeItem.SeatChangeType, localization),
                        productDetails,
                        changeItem.LicensedCount,
                        changeItem.DeltaValue,
                        GetTargetSeatCount(changeItem, changeItem.DeltaValue, changeItem.SeatChangeType));
                }
            }

            return ds;
        }

        /// <summary>
        /// Process changes in group of license managers
        /// </summary>
        /// <param name="productAvailableChanges">Changes to be processed</param>
        /// <param name="activationCode">If provided, a new license is created for this activation code.</param>
        public bool ProcessChanges(ProductAvailableChanges productAvailableChanges, string activationCode)
        {
            // Null and empty sets are rejected with a modal warning before the first item is read,
            // since the next step needs it.
            if (productAvailableChanges == null || productAvailableChanges.Count == 0)
            {
                QpMessageBox.ShowWarning(null, "No changes to the license have been entered.");
                return false;
            }

            // product is assumed to be same in all licensecheckmanagers
            var product = productAvailableChanges[0].Product;

            // Authorization is checked only for the product of the first item.
            if (!UserIsAuthorizedToMakeLicenseChanges(product))
            {
                QpMessageBox.ShowWarning(null, "You are not authorized to modify product licenses. Please contact a Hub Administrator.");
                return false;
            }

            var writtenXml = string.Empty;
            // Stays false on the no-changes path, so that path reports failure as well as showing
            // a warning.
            var result = false;

            // A set whose items all have zero delta counts as having no changes.
            if (ThereAreUserEnteredChanges(productAvailableChanges))
            {
                // A non-empty activation code selects creating a new license; otherwise the
                // existing license is modified.
                if (!string.IsNullOrEmpty(activationCode))
                {
                    result = clientLicensingManager.CreateNewLicense(activationCode, product, productAvailableChanges, out writtenXml);
                }
                else
                {
                    result = clientLicensingManager.ModifyExistingLicense(product, productAvailableChanges, out writtenXml);
                }

                // On failure the user is shown a localized restart message through the ShowMessage
                // event topic, and the method still returns false.
                if (!result)
                {
                    ShowMessageEventArgs ea = new ShowMessageEventArgs(
                        localization.Get<string>("LicenseDialog.MessageBox.RestartForLicenseMessage", GetType()),
                        localization.Get<string>("LicenseDialog.MessageBox.RestartForLicenseCaption", GetType()),
                        MessageType.Information);

                    EventBroker.Fire(this, EventTopicNames.ShowMessage, new EventBrokerArgs(ea));
                }
            }
            else
            {
                ShowMessageEventArgs ea = new ShowMessageEventArgs(
                    localization.Get<string>("LicenseDialog.MessageBox.NoChangesEnteredMessage", GetType()),
                    localization.Get<string>("LicenseDialog.MessageBox.NoChangesEnteredCaption", GetType()),
                    MessageType.Warning);

                EventBroker.Fire(this, EventTopicNames.ShowMessage, new EventBrokerArgs(ea));
            }

            return result;
        }

        /// <summary>
        /// Returns number of seats in use (taken) for changeItem
        /// </summary>
        public static uint SeatsInUse(ChangeItemBase changeItem, DataSet takenSeatsDataset)
        {
            if (takenSeatsDataset != null && changeItem is LicenseChangeItem)
            {
                LicenseChangeItem lChangeItem = changeItem as LicenseChangeItem;
                // Only the UsedSeats table is searched, and the first row whose product and access
                // type match decides the result.
                DataTable table = takenSeatsDataset.Tables["UsedSeats"];

                foreach (DataRow row in table.Rows)
                {
                    // The product is parsed case-insensitively with Parse, while the access type
                    // uses TryParse, so rows with an unrecognized access type are skipped.
                    Product product = EnumHelper.Parse<Product>(row["Product"].ToString(), true);
                    AccessType accessType;
                    if (EnumHelper.TryParse(row["AccessType"].ToString(), true, out accessType)
                        && product == lChangeItem.Product
                        && accessType == lChangeItem.AccessType)
                    {
                        // The result is TimesInUse minus LicenseCount for the matching row; 12 in
                        // use with 10 licensed returns 2.
                        uint seats = Convert.ToUInt32(row["TimesInUse"]);
                        uint licensed = Convert.ToUInt32(row["LicenseCount"]);
                        return seats - licensed;
                    }
                }
            }

            // Reached when there is no dataset, the item is not a LicenseChangeItem, or no row
            // matches.
            return 0;
        }

        public static bool ThereAreUserEnteredChanges(ProductAvailableChanges productAvailableChanges)
        {
            // True when at least one item has a non-zero DeltaValue.
            var nonZeroChanges = productAvailableChanges.Where(item => item.DeltaValue != 0);

            return nonZeroChanges != null && nonZeroChanges.Count() > 0;
        }

        /// <summary>
        /// Checks whether the change set sells seats without buying any and would return all sellable license seats.
        /// </summary>
        public bool TransactionWillReturnAllLicenseSeats(string activationCode, ProductAvailableChanges currentChangeSet)
        {
            bool returnSuccessFlag;
            // The change set is compared against freshly fetched available changes for the
            // activation code; if the fetch fails the method returns false.
            var licenseChanges = this.GetAvailableChanges(activationCode, out returnSuccessFlag);

            if (returnSuccessFlag)
            {
                var start = 0u;

                // Which changesets are we sellng seats from?
                var selling = 0u;

                // Which changesets are we buying?
                var buying = 0u;

                // start sums AvailableDelta over every Sell item across all products in the
                // fetched changes, giving the total number of seats that could be sold.
                foreach (var productAvailableChanges in licenseChanges.Values)
                {
                    foreach (var changeItemBase in productAvailableChanges)
                    {
                        if (changeItemBase.SeatChangeType == SeatChangeType.Sell)
                        {
                            start += changeItemBase.AvailableDelta;
                        }
                    }
                }

                // buying and selling sum DeltaValue from the current set by change type; other
                // change types are ignored.
                foreach (var productAvailableChanges in currentChangeSet)
                {
                    if (productAvailableChanges.SeatChangeType == SeatChangeType.Buy)
                    {
                        buying += (uint)productAvailableChanges.DeltaValue;
                    }
                    else if (productAvailableChanges.SeatChangeType == SeatChangeType.Sell)
                    {
                        selling += (uint)productAvailableChanges.DeltaValue;
                    }
                }

                // True only when nothing is bought and the seats sold equal the total sellable:
                // with 5 sellable, selling 5 and buying 0 returns true, while selling 3 returns
                // false.
                if (buying == 0 && selling > 0)
                {
                    return start == selling;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Check if the user has to necessary role(s) to change the licensing (Global Administrator and
        /// Product/Authentication)
        /// </summary>
        /// <param name="product">Product to check if the user's authentication to change the licensing for
        /// </param>
        /// <returns>True if the user has the necessary role(s), false if not</returns>
        public bool UserIsAuthorizedToMakeLicenseChanges(Product product)
        {
            // A QuickLink Administrator without product scope passes for any product; otherwise
            // the user needs QuickLink Administrator or Global Administrator for that product.
            if (!currentUser.IsInRole("QuickLink Administrator"))
            {
                if (!currentUser.IsInRole(product, "QuickLink Administrator"))
                {
                    return currentUser.IsInRole(product, "Global Administrator");
                }
            }

            return true;
        }
    }
}
