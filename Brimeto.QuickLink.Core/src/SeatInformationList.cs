/*
 * Holds the seat entries of a license document and presents them for display. FromXml rebuilds the
 * list from the seat section and stops at the first entry that fails to parse, recording a
 * malformed-seat load status. ToTree groups the entries by product under a supplied node, adding
 * one child per seat and an optional expiry line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core.Properties;

namespace Brimeto.QuickLink.Core
{
    public class SeatInformationList : List<SeatInformation>
    {
        internal bool FromXml(XDocument xmlDocument, out string lastError)
        {
            var isSuccess = true;
            lastError = string.Empty;
            // Clearing first means a failed parse leaves only the entries read before the failing
            // one, never entries from an earlier load.
            Clear();

            // Seat entries sit inside a container with the same element name under the root, so
            // that name is used at two levels.
            var seatInformationNode =
                xmlDocument.Element(Resources.Xml_DorsaVo).Element(Resources.Xml_SeatInformation);

            IEnumerable<XElement> seatInformationXml = 
                from seat in seatInformationNode.Elements(Resources.Xml_SeatInformation) 
                select seat;

            foreach (var xml in seatInformationXml)
            {
                var seatInformation = new SeatInformation();
                // Each parse overwrites lastError, so on failure it holds the message from the
                // entry that broke the loop.
                if (!seatInformation.FromXml(xml, out lastError))
                {
                    isSuccess = false;
                    break;
                }
                Add(seatInformation);
            }

            if (!isSuccess)
            {
                LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlySeatInformation);
            }

            return isSuccess;
        }

        /// <summary>
        /// Also true for an empty list, since it then has no non-training seat.
        /// </summary>
        internal bool HasOnlyTrainingSeats()
        {
            var result = this.Where(s => s.Type != SeatType.Training);

            return result.Count() == 0;
        }

        internal void ToTree(TreeNode<ViewLicenseInfo> seats)
        {
            var productToParentNode = new Dictionary<Product, TreeNode<ViewLicenseInfo>>();

            var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            foreach (var seatInformation in this)
            {
                // Product nodes are created in the order each product first appears in the list,
                // and later seats of that product attach to the existing node.
                if (!productToParentNode.ContainsKey(seatInformation.Product))
                {
                    productToParentNode.Add(seatInformation.Product,
                        seats.Children.Add(new ViewLicenseInfo(
                            seatInformation.Product.DisplayName(), string.Empty)));
                }

                TreeNode<ViewLicenseInfo> parentNode;
                if (productToParentNode.TryGetValue(seatInformation.Product, out parentNode))
                {
                    // The label joins the access type and seat type names with no separator, and
                    // the value is the seat count passed through a localized format string.
                    var treeView = parentNode.Children.Add(new ViewLicenseInfo(
                        string.Format("{0}{1}", seatInformation.AccessType.DisplayName(), seatInformation.Type.DisplayName(localization)),
                        string.Format(localization.Get<string>("SeatInformationList_Count", this.GetType()), seatInformation.Count)));

                    // The expiry line is added only when a date is set and is shown in the current
                    // culture's short date pattern.
                    if (seatInformation.ExpiresOnDateUtc != null)
                    {
                        treeView.Children.Add(new ViewLicenseInfo(
                            localization.Get<string>("SeatInformationList_ExpiresOnDateUtc", this.GetType()),
                            seatInformation.ExpiresOnDateUtc.Value.ToString("d")));
                    }
                }
                else
                {
                    EventBroker.Log(localization.Get<string>("SeatInformationList_NoProduct", this.GetType()), LoggerLevel.Error);
                }
            }
        }
    }
}
