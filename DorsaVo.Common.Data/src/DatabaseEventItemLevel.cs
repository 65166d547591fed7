namespace DorsaVo.Common.Data
{
	/// <summary>
	/// Level of the event.
	/// </summary>
	public enum DatabaseEventItemLevel
	{
		/// <summary>
		/// Severity of a logged item, in rising order.
		/// </summary>
		Information,
		Warning,
		Error
	}
}
