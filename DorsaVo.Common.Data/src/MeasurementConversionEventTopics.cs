/*
 * Holds the topic name used for measurement conversion progress events.
 */
namespace DorsaVo.Common.Data
{
	public class MeasurementConversionEventTopics
	{
		public const string Progress = "MeasurementConversion.Progress";
	}
}
