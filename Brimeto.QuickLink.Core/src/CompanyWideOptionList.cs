using System;
using Brimeto.QuickLink.Core;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Contains a list of all options that apply across all seats within this
    /// license.
    /// </summary>
    public class CompanyWideOptionList : Dictionary<Int32, string>, IXmlPayloadRequiresSpecialProcessing
    {
        /// <summary>
        /// The XML element version of the list.
        /// </summary>
        private const string listElementName = "CompanyWideOptions";

        /// <summary>
        /// Manges localization of the different options.
        /// </summary>
        /// <remarks>
        /// Can be NULL if representation of the options are not required
        /// </remarks>
        private ILocalization localization;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CompanyWideOptionList()
            : this(null)
        {

        }

        /// <summary>
        /// Constructor that defines the <see cref="ILocalization"/> for supporting 
        /// language representations.
        /// </summary>
        /// <param name="localization"></param>
        public CompanyWideOptionList(ILocalization localization)
        {
            // May be null; ToTree passes it on to DisplayName for each option.
            this.localization = localization;
        }

        /// <summary>
        /// Loads the company wide options from the Xml Company License file
        /// </summary>
        /// <param name="xmlDocument">An XML document representation of the .lof file.</param>
        /// <param name="lastError">Contains a message that was the error encountered.</param>
        /// <returns>TRUE if all options were loaded, FALSE otherwise.</returns>
        internal bool FromXml(XDocument xmlDocument, out string lastError)
        {
            // reset/clear all company options
            this.Clear();

            bool success = true;
            // assume no errors
            lastError = String.Empty;
            // Only cast and null reference errors are caught; other exceptions, such as a bad
            // number format, reach the caller.
            try
            {
                // obtain a list of the component licenses
                XElement xmlElement = xmlDocument.Element(LicenseXmlConstants.BasicLicenseRoot);

                // A missing License root gives null here, and the overload then throws
                // NullReferenceException, which is caught below.
                FromXml(xmlElement);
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
                LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyCompanWideOptions);
            }
            return success;
        }

        /// <summary>
        /// Export all company options to a tree format for display
        /// in the UI.
        /// </summary>
        /// <param name="companyOptions">The tree object that will contain all the exported Company Option information. </param>
        internal void ToTree(TreeNode<ViewLicenseInfo> companyOptions)
        {
            // Shows option names in dictionary order; the ord keys are not displayed.
            foreach (var option in Values)
            {
                // add current count of the option (as a string)
                companyOptions.Children.Add(new ViewLicenseInfo(option.DisplayName(localization), string.Empty));
            }
        }

        /// <summary>
        /// Clears first, so calling either FromXml overload replaces all earlier options instead of
        /// merging them.
        /// </summary>
        public void FromXml(XElement payloadElement)
        {
            this.Clear();

            var component = payloadElement.Element(CompanyWideOptionList.listElementName);

            if (component == null)
            {
                // A missing options element leaves the list empty and is not treated as an error.
                return;
            }

            //now populate the options
            foreach (var option in component.Elements())
            {
                var optionName = option.Name.LocalName;
                var attribute = option.Attribute(XmlNames.DEFAULTORDATTRIBUTENAME);

                // An explicit ord attribute takes precedence over the ord derived from the element
                // name.
                var defaultOrd =
                    attribute == null ?
                    optionName.GetDefaultOrd() :
                    Convert.ToInt32(attribute.Value);

                // Only positive ords are kept; zero or negative values are logged and skipped, so
                // an unknown option does not stop the load.
                if (defaultOrd > 0)
                {
                    // add the option to the list
                    this.Add(defaultOrd, optionName);
                }
                else
                {
                    EventBroker.Log(
                        string.Format("Unrecognized option {0} in license file.", optionName),
                        LoggerLevel.Error);
                }
            }
        }

        /// <summary>
        /// Writes elements that the XElement overload above reads back, using the element name as
        /// the option and the ord as an attribute.
        /// </summary>
        public void ToXml(XmlNode payloadNode)
        {
            var root = payloadNode.OwnerDocument.CreateElement(CompanyWideOptionList.listElementName);
            payloadNode.AppendChild(root);

            foreach (var ord in this.Keys)
            {
                string optionName;

                // Keys come from this same dictionary, so the lookup always succeeds and the
                // continue is never taken.
                if (this.TryGetValue(ord, out optionName) == false)
                {
                    continue;
                }

                // The option name becomes the element name, so it must be a valid XML name or
                // CreateElement throws.
                var option = payloadNode.OwnerDocument.CreateElement(optionName);

                //now add the default ord as an attribute
                var ordAttribute = payloadNode.OwnerDocument.CreateAttribute(XmlNames.DEFAULTORDATTRIBUTENAME);
                ordAttribute.Value = ord.ToString();

                var append =
                    option.Attributes.Append(ordAttribute);

                // now add it to the license element list
                var addingToRoot = root.AppendChild(option);
            }
        }
    }
}
