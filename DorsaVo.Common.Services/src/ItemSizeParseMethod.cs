namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Parse method for ItemSize object.
	/// </summary>
	public enum ItemSizeParseMethod
	{
		/// <summary>
		/// Parses consecutive openings.
		/// </summary>
		Normal,
		/// <summary>
		/// Parses sparse openings.
		/// </summary>
		SparseOpenings,
		/// <summary>
		/// Parses odd size string with _ for missing opening in compass.. length row;
		/// </summary>
		UnderscoreAsNull,
	}
}
