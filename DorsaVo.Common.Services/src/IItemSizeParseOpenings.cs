namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Defines the Openings for an item size object.
	/// </summary>
	public interface IItemSizeParseOpenings
	{
		/// <summary>
		/// Parses the specified sizeString and sets the correct openings for the itemsize.
		/// </summary>
		/// <param name="sizeString">The size string.</param>
		/// <param name="itemSize">The item size.</param>
		/// <param name="totalOpeningCount">Total opening count.</param>
		void Parse(string sizeString, ItemSize itemSize, ref int totalOpeningCount);
	}
}
