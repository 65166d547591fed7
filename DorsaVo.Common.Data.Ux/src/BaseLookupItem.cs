/*
 * A plain lookup row: ID and Name are bound as value and display members, and Value holds an
 * optional payload.
 */
using System;

namespace DorsaVo.Common.Data.Ux
{
	public class BaseLookupItem
	{
		public BaseLookupItem()
			: base()
		{
		}

		public BaseLookupItem(int id, string name)
		{
			this.ID = id;
			this.Name = name;
		}

		public Object Value { get; set; }
		public int ID { get; set; }
		public string Name { get; set; }
	}
}
