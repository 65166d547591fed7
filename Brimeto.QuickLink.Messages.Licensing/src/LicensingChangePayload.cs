/*
 * Payload for a licensing change: activation text, license number, server time, transaction ID and
 * the available changes for each product. The constructor stamps ServerDate with the current UTC
 * time and starts AvailableChangesList empty. InitializeProductAvailableChanges then replaces the
 * list's contents with one product's nonzero changes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
	public class LicensingChangePayload : MessagePayloadBase
	{
		#region Constructors

		public LicensingChangePayload()
		{
			ServerDate = DateTime.UtcNow;
		    Activation = null;
            AvailableChangesList = new ProductAvailableChangesList();
		}

		#endregion Constructors

		#region Properties

		[XmlPayload(IgnoreIfDefault=true)]
		public string Activation { get; set; }
		[XmlPayload(RequiresSpecialProcessing = true)]
		public ProductAvailableChangesList AvailableChangesList { get; private set; }
		[XmlPayload]
		public int License { get; set; }
		[XmlPayload]
		public DateTime ServerDate { get; set; }
		[XmlPayload(IgnoreIfDefault=true)]
		public int TransactionID { get; set; }

		#endregion Properties

		#region Public Methods and Operators

		/// <summary>
		/// The list is cleared first, so afterward it holds only this product. Walking the items
		/// backward keeps indexes valid while removing them. For example, deltas 3, 0 and 2 leave
		/// two items whose AvailableDelta is 3 and 2. The list passed in is edited and stored
		/// itself, not copied.
		/// </summary>
		public void InitializeProductAvailableChanges(Product product, ProductAvailableChanges changeItems)
		{
			AvailableChangesList.Clear();
			for (var i = changeItems.Count - 1; i >= 0; i--)
			{
				if (changeItems[i].DeltaValue == 0)
				{
					changeItems.Remove(changeItems[i]);
				}
				else
				{
					changeItems[i].AvailableDelta = changeItems[i].DeltaValue;
				}
			}
			AvailableChangesList.Add(product, changeItems);

		}
		#endregion Public Methods and Operators
	}
}
