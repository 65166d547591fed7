using System;
using Brimeto.QuickLink.Core;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Contains a list of all borrowed seats that from the accociated network
    /// license.
    /// </summary>
    public class LentSeatsList : List<LentSeat>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public LentSeatsList()
        {
        }

        /// <summary>
        /// Gets the number of total seats from a specific provider
        /// </summary>
        /// <param name="product">Product to get the count on</param>
        /// <returns>The number of total seasts</returns>
        public int ProductCount(Product product)
        {
            // An empty list short-circuits to zero; the query below would also yield zero, so this
            // only skips the enumeration.
            if (Count == 0)
            {
                return 0;
            }

            // run through the list of seats to sum up the count by type and product
            var products = this.Where(lentSeat => lentSeat.Product == product);

            // Each matching seat counts as one; no quantity field is summed, so three lent seats
            // of one product give 3.
            return products.Count();
        }

        /// <summary>
        /// Loads all seats that have been borrowed on the network license based on
        /// the network license file.
        /// </summary>
        /// <param name="xmlDocument">The entire Xml document of the network license file</param>
        /// <param name="lastError">Contains the last error encountered when trying to 
        /// pull the seat information from the file</param>
        /// <returns></returns>
        internal bool FromXml(XDocument xmlDocument, out string lastError)
        {
            // assume success
            bool success = true;

            // assume no errors
            lastError = String.Empty;

            // reset/clear any prior lent seat data
            this.Clear();

            // create a shorter reference path to the lent seats element.  This will make parsing more efficient for 
            // larger number of seats
            XElement root = xmlDocument.Element(LicenseXmlConstants.BasicLicenseRoot).Element(LicenseXmlConstants.LentSeatsElement);
            // A file with no lent seats section is not an error: the list stays empty and the
            // method reports success.
            if (root != null)
            {
                #region popluate seats
                // obtain a list of the specified seats
                IEnumerable<XElement> lrgTmpSeats = from seat in root.Elements(LicenseXmlConstants.LentSeatElement)
                                                    select seat;

                foreach (XElement lentSeat in lrgTmpSeats)
                {
                    LentSeat seat = new LentSeat();
                    // On failure the seat's own FromXml has already filled lastError, which is
                    // passed back to the caller unchanged.
                    if (seat.FromXml(lentSeat, out lastError))
                    {
                        // add this seat to the list of seats
                        this.Add(seat);
                    }
                    else
                    {
                        // Parsing stops at the first bad seat, so seats read before it stay in the
                        // list even though the result is false.
                        success = false;
                        break;
                    }
                }
                #endregion
            }

            // report complex errors that may occur
            if (!success)
            {
                // The load status is recorded once per failed load, not once per bad seat, because
                // the loop breaks on the first failure.
                LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyLentSeatInformation);
            }

            return success;
        }

        /// <summary>
        /// Export the network seat information to a tree format for display
        /// in the UI.
        /// </summary>
        /// <param name="seats">The tree object that will contain all the exported seat information. </param>
        internal void ToTree(TreeNode<ViewLicenseInfo> seats)
        {
            // Maps each product to its branch so all seats of one product share a single parent
            // node.
            var dictionary = new Dictionary<Product, TreeNode<ViewLicenseInfo>>();
            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

            // go through each seat and create a mapping from its access type to the location in the tree
            // as well as from the product to the data in the tree
            LentSeat seat;
            using (var seatEnumerator = this.GetEnumerator())
            {
                while (seatEnumerator.MoveNext())
                {
                    seat = seatEnumerator.Current;

                    // every seat product has their own branch, then underneath the branch is the access
                    // type.
                    if (!dictionary.ContainsKey(seat.Product))
                    {
                        // Children.Add returns the new node, which is stored so later seats of the
                        // same product attach under it.
                        dictionary.Add(seat.Product, seats.Children.Add(new ViewLicenseInfo(seat.Product.DisplayName(), string.Empty)));
                    }

                    // fetch the product branch in the tree
                    TreeNode<ViewLicenseInfo> product;
                    // Always succeeds after the add above; the else branch only logs and adds
                    // nothing.
                    if (dictionary.TryGetValue(seat.Product, out product))
                    {
                        // add current count of values 
                        TreeNode<ViewLicenseInfo> seatData = product.Children.Add(new ViewLicenseInfo(string.Format("{0} {1}", seat.AccessType.DisplayName(), seat.SeatType.DisplayName(localization)), string.Format(localization.Get<string>("QTY_LBL", GetType()), 1)));

                        // add expiration data
                        TreeNode<ViewLicenseInfo> expires = seatData.Children.Add(new ViewLicenseInfo(localization.Get<string>("EXPIRES_LBL", GetType()), seat.ExpiresUTC.ToString("D")));
                    }
                    else
                    {
                        // No tree node is added for this seat when the product branch cannot be
                        // found.
                        EventBroker.Log(localization.Get<string>("UNEXPECTEDERROR_LBL", GetType()), LoggerLevel.Error);
                    }
                }
            }
        }
    }
}
