using System;
using System.Collections.Generic;
using System.Drawing;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// This defines the card that is provided to QuickLink.
	/// </summary>
	public class QuickLinkProductInformation : ProductInformationCore, IProductInformation
	{
		public QuickLinkProductInformation()
		{
		}


		/// <summary>
		/// Defines what product is being cared about in the override.
		/// </summary>
		public override Product Product
		{
			get { return Product.QuickLink; }
		}

		public override int StartCopyrightYear
		{
			get { return 2010; }
		}

		public override List<ILicenseAgreementItem> ListOfLicenseAgreements
		{
			get
			{
				// The list is built lazily. The support item is added only while the inherited
				// list is empty, so later reads return the same list with the item appearing once.
				// If anything has already put an entry in the list, no support item is added.
				if(0 == licenseAgreements.Count)
				{
					var support = new LicenseAgreementItem();
					// Localization is fetched from the factory when the list is first built. Both
					// the caption and the text are looked up with this type as the owner of the
					// resources.
					var loc = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
					support.Caption = loc.Get<string>("LicenseAgreement_Support_Caption", GetType());
					support.Text = loc.Get<string>("LicenseAgreement_Support_Text", GetType());
					// The agreement text is flagged as RTF, so whoever displays it has to render
					// it as rich text rather than plain text.
					support.IsRtf = true;
					licenseAgreements.Add(support);
				}
				return licenseAgreements;
			}
		}

		#region Explict interface implementations follow the example of .Tools.DorsaVoDataAccessHelper

		/// <summary>
		/// Each explicit implementation forwards with base., which calls ProductInformationCore's
		/// member directly. As a result, an interface call never runs an override of that member
		/// declared in a further-derived class.
		/// </summary>
		string IProductInformation.CommonPath(Environment.SpecialFolder webSite)
		{
			return base.CommonPath(webSite);
		}

		string IProductInformation.CommonPath(string sub)
		{
			return base.CommonPath(sub);
		}

		string IProductInformation.CommonPath(Environment.SpecialFolder webSite, bool create)
		{
			return base.CommonPath(webSite, create);
		}

		string IProductInformation.CommonPath(string sub, bool create)
		{
			return base.CommonPath(sub, create);
		}

		Image IProductInformation.GetCompanyLogo(bool returnDefaultIfNecessary)
		{
			return base.GetCompanyLogo(returnDefaultIfNecessary);
		}

		Image IProductInformation.GetProductLogo(bool returnDefaultIfNecessary)
		{
			return base.GetProductLogo(returnDefaultIfNecessary);
		}

		string IProductInformation.Path(Environment.SpecialFolder webSite)
		{
			return base.Path(webSite);
		}

		string IProductInformation.Path(string sub)
		{
			return base.Path(sub);
		}

		string IProductInformation.Path(Environment.SpecialFolder webSite, bool create)
		{
			return base.Path(webSite, create);
		}

		string IProductInformation.Path(string sub, bool create)
		{
			return base.Path(sub, create);
		}

		string IProductInformation.ApplicationName
		{
			get { return base.ApplicationName; }
			// This is the only forwarded member with a setter. Assignments through the interface
			// write straight to the base property.
			set { base.ApplicationName = value; }
		}

		string IProductInformation.BrandingDisplay
		{
			get { return base.BrandingDisplay; }
		}

		string IProductInformation.CopyrightDisplay
		{
			get { return base.CopyrightDisplay; }
		}

		string IProductInformation.CustomerInteropWebSite
		{
			get { return base.CustomerInteropWebSite; }
		}

		IList<string> IProductInformation.DefaultDatabaseNameList
		{
			get { return base.DefaultDatabaseNameList; }
		}

		string IProductInformation.DevelopmentCompanyFaxNumber
		{
			get { return base.DevelopmentCompanyFaxNumber; }
		}

		string IProductInformation.DevelopmentCompanyName
		{
			get { return base.DevelopmentCompanyName; }
		}

		string IProductInformation.DevelopmentCompanyNameShort
		{
			get { return base.DevelopmentCompanyNameShort; }
		}

		string IProductInformation.DevelopmentCompanyPhoneNumber
		{
			get { return base.DevelopmentCompanyPhoneNumber; }
		}

		string IProductInformation.DevelopmentCompanyTollFreePhoneNumber
		{
			get { return base.DevelopmentCompanyTollFreePhoneNumber; }
		}

		/// <summary>
		/// The start year is overridden in this class, but the end year is left to the base class.
		/// </summary>
		int IProductInformation.EndCopyrightYear
		{
			get { return base.EndCopyrightYear; }
		}

		string IProductInformation.FullName
		{
			get { return base.FullName; }
		}

		string IProductInformation.ListOf3rdPartyCopyrights
		{
			get { return base.ListOf3rdPartyCopyrights; }
		}

		string IProductInformation.ListOfDorsaVoPatents
		{
			get { return base.ListOfDorsaVoPatents; }
		}

		string IProductInformation.Name
		{
			get { return base.Name; }
		}

		string IProductInformation.NameAbbreviation
		{
			get { return base.NameAbbreviation; }
		}

		string IProductInformation.NameAscii
		{
			get { return base.NameAscii; }
		}

		string IProductInformation.NameShort
		{
			get { return base.NameShort; }
		}

		string IProductInformation.NameShortAscii
		{
			get { return base.NameShortAscii; }
		}

		Version IProductInformation.ProductVersion
		{
			get { return base.ProductVersion; }
		}

		string IProductInformation.ProductVersionDisplay
		{
			get { return base.ProductVersionDisplay; }
		}

		string IProductInformation.ProductVersionFull
		{
			get { return base.ProductVersionFull; }
		}

		string IProductInformation.TechSupportEmail
		{
			get { return base.TechSupportEmail; }
		}

		#endregion
	}
}
