/*
 * Message payload types built on MessagePayloadBase, whose content is the properties marked with
 * XmlPayload. DataSetPayload carries a DataSet as a CData string converted through DataSetHelper.
 * LicenseAcknowledgementPayload adds a ValidationCode to the success fields of SuccessfulPayload.
 * TextPayload is the base for text-only payloads such as EchoPayload.
 */
namespace Brimeto.QuickLink.Core
{
	using System.Data;
	using DorsaVo.Common.Tools;

	#region MessagePayloads

	public class BooleanPayload : MessagePayloadBase
	{
		public BooleanPayload()
			: base()
		{
		}

		[XmlPayload]
		public bool Value { get; set; }
	}

	public class DataSetPayload : MessagePayloadBase
	{
		public DataSetPayload()
			: base()
		{
		}

		[XmlPayload(CData = true)]
		public string DataSetString { get; set; }

		/// <summary>
		/// Rebuilds the DataSet from the stored string each time it is called; SetDataSet is the
		/// matching writer.
		/// </summary>
		public DataSet GetDataSet()
		{
			DataSet dataSet = DataSetHelper.Load(this.DataSetString);

			return dataSet;
		}

		public void SetDataSet(DataSet dataSet)
		{
			this.DataSetString = DataSetHelper.ToString(dataSet);
		}
	}

	public class EmptyPayload : MessagePayloadBase
	{
		public EmptyPayload()
			: base()
		{
		}
	}

	public class SuccessfulPayload : MessagePayloadBase
	{
		public SuccessfulPayload()
			: base()
		{
		}

		[XmlPayload]
		public bool Success { get; set; }

		[XmlPayload(IgnoreIfDefault = true)]
		public int TransactionID { get; set; }

		/// <summary>
		/// Written under the element name ForMessageID rather than the property name.
		/// </summary>
		[XmlPayload(IgnoreIfDefault = true, ElementName = "ForMessageID")]
		public int MessageID { get; set; }
	}

	public class LicenseAcknowledgementPayload : SuccessfulPayload
	{
		public LicenseAcknowledgementPayload()
			: base()
		{
		}

		[XmlPayload]
		public string ValidationCode { get; set; }
	}

	public class TextPayload : MessagePayloadBase
	{
		public TextPayload()
			: base()
		{
		}

		public TextPayload(string text)
			: this()
		{
			this.Text = text;
		}

		[XmlPayload(CData = true)]
		public string Text { get; set; }
	}
	#endregion  MessagePayloads
}
