/*
 * Event arguments carrying one optional payload object, which is fixed once constructed.
 */
using System;

namespace DorsaVo.Common.Interface {
	public class EventBrokerArgs : EventArgs {
		/// <summary>
		/// Chains to the other constructor, so Data stays null.
		/// </summary>
		public EventBrokerArgs ( ) : this ( null ) {
		}

		public EventBrokerArgs ( object data ) {
			Data = data;
		}

		public object Data { get; private set; }
	}
}
