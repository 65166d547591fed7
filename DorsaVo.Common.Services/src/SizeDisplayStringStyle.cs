namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Display string format for a size.
	/// </summary>
	public enum SizeDisplayStringStyle
	{
		/// <summary>
		/// Normal. 5.0 5.0 6.0 7.0 8.0 somewhere;
		/// </summary>
		Normal,
		/// <summary>
		/// Full. 5.0 5.0 6.0 7.0 8.0 somewhere; 5.0 5.0 6.0 7.0 8.0 somewhere;
		/// </summary>
		Full,
		/// <summary>
		/// NullAsUnderscore. 5.0 5.0 6.0 7.0 8.0 somewhere;_ 5.0 5.0 6.0 7.0 8.0 somewhere;
		/// When a pen is specified to use full set (this flag) by IItemDisplayProperties.DisplayAllSizeLocations property,
		/// all top and bottom chart cell corners display formatted compass length to include all missing top or bottom corners.
		/// </summary>
		NullAsUnderscore
	}
}
