/*
 * Plain holder for one configuration entry; all six fields are unvalidated strings.
 */
using System;

namespace DorsaVo.Common.Interface
{
	public class ConfigurationItem
	{
		public ConfigurationItem()
		{
		}

		public string Configuration { get; set; }
		public string Store { get; set; }
		public string Category { get; set; }
		public string Name { get; set; }
		public string Value { get; set; }
		public string Type { get; set; }
	}
}
