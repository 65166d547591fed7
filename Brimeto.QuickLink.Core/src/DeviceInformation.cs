using System;
using Brimeto.QuickLink.Core;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This class is to represent a disconnected table for optimized UI display.
    /// </summary>
    public class DeviceInformation
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DeviceInformation()
        {
        }

        /// <summary>
        /// Data column that can help identify this data set from others.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Data column to identifcation any search/filter requirements.
        /// </summary>
        public DeviceType
            Type
        {
            get;
            set;
        }

        /// <summary>
        /// Data column as the product used to configure the data. If <see cref="String.Empty"/>
        /// than the data should be applied to all products.
        /// </summary>
        public Product Product
        {
            get;
            set;
        }

        /// <summary>
        /// Count of the number of that specifc type.
        /// </summary>
        public int Count
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Licensed devices read from the license file or copied from a UniLicense.
    /// </summary>
    public class DeviceInformationList : List<DeviceInformation>
    {
        internal bool FromXml(XDocument xmlDocument, out string lastError)
        {
            lastError = string.Empty;
            bool success = true;

            try
            {
                // clear out any prior information
                this.Clear();

                // Get an XML representation of the devices
                XElement devices = xmlDocument.Element(LicenseXmlConstants.BasicLicenseRoot).Element(LicenseXmlConstants.DevicesElement);

                // If the Devices element is missing, devices is null and this throws
                // NullReferenceException, which is caught below.
                IEnumerable<XElement> lrgNumerable = from device in devices.Elements(LicenseXmlConstants.DeviceElement)
                                                     select device;

                // The query is deferred and runs inside AddRange, so attribute errors are raised
                // there and still land in the catch blocks.
                IEnumerable<DeviceInformation> devInfos = from device in lrgNumerable
                                                          select new DeviceInformation()
                                                          {
                                                              // A missing attribute makes .Value throw
                                                              // NullReferenceException, and the whole device list
                                                              // load fails.
                                                              Name = device.Attribute(LicenseXmlConstants.DeviceInfoName).Value,
                                                              Count = Convert.ToInt32(device.Attribute(LicenseXmlConstants.DeviceInfoCount).Value),
                                                              Type = EnumHelper.Parse<DeviceType>(device.Attribute(LicenseXmlConstants.DeviceInfoType).Value, true),
                                                              Product = EnumHelper.Parse<Product>(device.Attribute(LicenseXmlConstants.DeviceInfoProduct).Value, true)
                                                          };

                // If a device fails partway through, devices added before it may stay in the list
                // while the method returns false.
                this.AddRange(devInfos);

            }
            catch (InvalidCastException castError)
            {
                lastError = string.Format("Conversion error encountered while trying to read the License File Payload. {0}", castError.Message);
                EventBroker.LogException(lastError, castError, LoggerLevel.Error);
                success = false;

            }
            catch (NullReferenceException referenceError)
            {
                lastError = String.Format("Referencing error encountered while trying to read the License File Payload. Exception: {0}", referenceError.Message);
                EventBroker.LogException(lastError, referenceError, LoggerLevel.Error);
                success = false;
            }

            if (!success)
            {
                // pushing this custom error to the Error log
                LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyDeviceInformation);
            }

            return success;
        }

        internal void ToTree(TreeNode<ViewLicenseInfo> devices)
        {
            IDictionary<DeviceType, TreeNode<ViewLicenseInfo>> dictionary = new Dictionary<DeviceType, TreeNode<ViewLicenseInfo>>();

            // go through each device and create a mapping from its access type to the location in the tree
            // as well as from the product to the data in the tree
            foreach (var device in this)
            {
                // every device branch from the type of device
                if (!dictionary.ContainsKey(device.Type))
                {
                    // One branch per device type, labelled with the enum name rather than a
                    // localized label.
                    dictionary.Add(device.Type, devices.Children.Add(new ViewLicenseInfo(device.Type.ToString(), string.Empty)));
                }

                // fetch the product branch in the tree
                TreeNode<ViewLicenseInfo> deviceTreeNode;
                // Always succeeds after the add above; the else branch only logs.
                if (dictionary.TryGetValue(device.Type, out deviceTreeNode))
                {
                    // add count of values 
                    TreeNode<ViewLicenseInfo> deviceChild = deviceTreeNode.Children.Add(new ViewLicenseInfo(device.Name, string.Format("QTY: {0}", device.Count)));
                    
                }
                else
                {
                    EventBroker.Log("An access level of none exists for an entitled seat!", LoggerLevel.Error);
                }
            }
        }

        /// <summary>
        /// Replaces the current contents with the devices of the given license and always returns
        /// true.
        /// </summary>
        public bool Load(UniLicense uniLicense)
        {
            // reset/clear the device list
            this.Clear();

            // copy over the device records
            this.AddRange(uniLicense.Devices);

            return true;
        }

        public DataSet GetDataSet()
        {
            EventBroker.Log("Copying data from UniLicense to DataSet", LoggerLevel.Statistic);

            // create an empty data set structure with all constraints turned off
            DataSet dataSet = new DataSet("DeviceInformation");

            // add the tables that would contain the seat count stats
            DataSetPayloadHelper.AddSeatCountsTable(ref dataSet);

            // add the data
            DataTable seatCounts = dataSet.Tables["SeatCounts"];

            // Turning constraints off during the bulk insert means constraint checks run once when
            // they are enabled again below.
            dataSet.EnforceConstraints = false;

            foreach (var device in this)
            {
                // add seats to the table
                DataRow row = seatCounts.NewRow();

                // The enum name goes in the hidden key column, so rows can be matched by product
                // regardless of display language.
                row["Product"] = device.Product.ToString();

                row[XmlSeatCountInformationNames.PRODUCTDISPLAYNAME] = device.Product.DisplayName();

                row[XmlSeatCountInformationNames.TYPEDISPLAYNAME] = device.Name;

                row[XmlSeatCountInformationNames.CURRENTCOUNT] = device.Count;

                // Current and max counts both hold the licensed quantity, so every row shows the
                // same value in both columns.
                row[XmlSeatCountInformationNames.MAXCOUNT] = device.Count;

                seatCounts.Rows.Add(row);
            }

            // re-enable the constraints
            dataSet.EnforceConstraints = true;

            EventBroker.Log("Completed copying data from UniLicense to DataSet", LoggerLevel.Statistic);

            return dataSet;
        }
    }
}
