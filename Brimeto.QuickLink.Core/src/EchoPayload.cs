/*
 * Payload that carries one Text value, inherited whole from TextPayload.
 */
namespace Brimeto.QuickLink.Core
{
	#region MessagePayloads

	public class EchoPayload : TextPayload
	{
		public EchoPayload() : base() { }
		public EchoPayload(string text) : base(text) { }
	}

	#endregion  MessagePayloads
}
