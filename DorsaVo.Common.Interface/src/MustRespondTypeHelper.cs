/*
 * Converts MustRespondType values to and from XML text: two values have fixed upper-case
 * spellings, and any other value is written as its enum name.
 */
namespace DorsaVo.Common.Interface
{
	public static class MustRespondTypeHelper
	{
		public static string GetXmlValue(MustRespondType mustRespondType)
		{
			switch (mustRespondType)
			{
				case MustRespondType.DoNotRespond:
					return "DO_NOT_RESPOND";
				case MustRespondType.RespondOnSendersSocket:
					return "RESPOND_ON_SENDERS_SOCKET";
			}
			// Values without a fixed spelling, such as RespondOnSeparateSocket, are written as
			// their enum name.
			return mustRespondType.ToString();
		}

		/// <summary>
		/// Reads back what GetXmlValue wrote; an unknown or missing value gives DoNotRespond.
		/// </summary>
		public static MustRespondType FromXmlValue(string xmlValue)
		{
			// Matching ignores case, so "do_not_respond" reads back as DoNotRespond.
			foreach (MustRespondType mustRespondType in new[] { MustRespondType.DoNotRespond, MustRespondType.RespondOnSendersSocket, MustRespondType.RespondOnSeparateSocket })
			{
				if (string.Equals(GetXmlValue(mustRespondType), xmlValue, System.StringComparison.OrdinalIgnoreCase))
				{
					return mustRespondType;
				}
			}

			MustRespondType parsed;
			// Falls back to parsing an enum name such as "RespondOnSeparateSocket", also ignoring
			// case.
			return System.Enum.TryParse(xmlValue, true, out parsed) ? parsed : MustRespondType.DoNotRespond;
		}
	}
}
