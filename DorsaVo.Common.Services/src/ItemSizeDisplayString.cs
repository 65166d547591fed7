/*
 * Builds text for an item's opening sizes, numbered from 1, joined by the item's OpeningSeparator.
 * The public GetDisplayString stores the item, style and rounding in fields, and the per-opening
 * method reads those fields, so it only works after that call. The Full variant repeats the
 * previous opening's text for a missing one. The Normal variant collapses identical openings to a
 * single text, and the underscore variant shows "_" for missing or empty openings.
 */
using System.Linq;
using System.Text;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public abstract class ItemSizeBaseDisplayString : IItemSizeDisplayString
	{
		protected DimensionDisplayStyle dimensionDisplayStyle;
		protected ItemSize itemSize;
		protected RoundRulerUnitsToNearest roundRulerUnitsToNearest;

		protected ItemSizeBaseDisplayString()
		{
		}

		public abstract string GetOpeningSizeDisplayString(int openingIndex);

		public virtual string GetDisplayString(ItemSize itemSize, DimensionDisplayStyle dimensionDisplayStyle, RoundRulerUnitsToNearest roundRulerUnitsToNearest)
		{
			this.itemSize = itemSize;
			this.roundRulerUnitsToNearest = roundRulerUnitsToNearest;
			this.dimensionDisplayStyle = dimensionDisplayStyle;

			return GetDisplayString();
		}

		/// <summary>
		/// Missing or empty openings are ignored, so with openings "24x36", missing and "24x36" the
		/// result is still true.
		/// </summary>
		protected bool AreAllOpeningsTheSameSize()
		{
			bool result = true;

			var firstOpeningDisplay = GetOpeningSizeDisplayString(1);
			for (var i = 2; i <= itemSize.OpeningCount; i++) {
				OpeningSize openingSize = null;
				string currentOpeningDisplay = null;
				itemSize.OpeningSizes.TryGetValue(i, out openingSize);
				if (openingSize != null) {
					currentOpeningDisplay = openingSize.DisplayString(dimensionDisplayStyle, roundRulerUnitsToNearest);
				}
				if (openingSize != null && !string.IsNullOrEmpty(currentOpeningDisplay) && currentOpeningDisplay != firstOpeningDisplay) {
					result = false;
					break;
				}
			}

			return result;
		}

		protected virtual string GetDisplayString()
		{
			StringBuilder sb = new StringBuilder();
			for (var i = 1; i <= itemSize.OpeningCount; i++) {
				string displayString;
				displayString = GetOpeningSizeDisplayString(i);
				// Empty texts add no separator of their own, so missing openings simply drop out
				// of the joined string.
				if (sb.Length > 0 && !string.IsNullOrEmpty(displayString)) {
					sb.Append(itemSize.OpeningSeparator);
				}
				sb.Append(displayString);
			}

			return sb.ToString();
		}
	}


	public class ItemSizeFullDisplayString : ItemSizeBaseDisplayString
	{
		/// <summary>
		/// The field is never reset, so an instance reused for a new item may fill a missing first
		/// opening with the last text from the previous item.
		/// </summary>
		private string lastOpeningDisplay = string.Empty;

		public ItemSizeFullDisplayString()
		{
		}

		public override string GetOpeningSizeDisplayString(int openingIndex)
		{
			OpeningSize openingSize = null;
			itemSize.OpeningSizes.TryGetValue(openingIndex, out openingSize);

			string display = string.Empty;
			if (openingSize == null) {
				display = lastOpeningDisplay;
			}
			else {
				display = openingSize.DisplayString(dimensionDisplayStyle, roundRulerUnitsToNearest);
				if (string.IsNullOrEmpty(display)) {
					display = lastOpeningDisplay;
				}
			}

			lastOpeningDisplay = display;
			return display;
		}

		protected override string GetDisplayString()
		{
			var sb = new StringBuilder();
			for (var i = 1; i <= itemSize.OpeningCount; i++) {
				string displayString;
				displayString = displayString = GetOpeningSizeDisplayString(i);
				// A separator is added before every opening after the first, even an empty one, so
				// the number of separators always tracks OpeningCount.
				if (sb.Length > 0) {
					sb.Append(itemSize.OpeningSeparator);
				}
				sb.Append(displayString);
			}

			return sb.ToString();
		}
	}


	public class ItemSizeNormalDisplayString : ItemSizeBaseDisplayString
	{
		public ItemSizeNormalDisplayString()
		{
		}

		public override string GetOpeningSizeDisplayString(int openingIndex)
		{
			OpeningSize openingSize = null;
			itemSize.OpeningSizes.TryGetValue(openingIndex, out openingSize);

			string display = string.Empty;
			if (null != openingSize) {
				display = openingSize.DisplayString(dimensionDisplayStyle, roundRulerUnitsToNearest);
			}

			return display;
		}

		public override string GetDisplayString(ItemSize itemSize, DimensionDisplayStyle dimensionDisplayStyle, RoundRulerUnitsToNearest roundRulerUnitsToNearest)
		{
			string before = base.GetDisplayString(itemSize, dimensionDisplayStyle, roundRulerUnitsToNearest);
			// The joined string has already been built by the base call. If every opening matches,
			// only opening 1's text is returned; with "24x36" and "30x36" the joined form
			// "24x36{separator}30x36" is returned instead.
			return AreAllOpeningsTheSameSize() ? GetOpeningSizeDisplayString(1) : GetDisplayString();
		}
	}


	public class ItemSizeNullAsUnderscoreDisplayString : ItemSizeFullDisplayString
	{
		private const string specialCharacter = "_";

		public ItemSizeNullAsUnderscoreDisplayString()
		{
		}

		/// <summary>
		/// Placeholders replace the Full variant's repeat-previous rule, so three openings with the
		/// middle one missing give "24x36{sep}_{sep}24x36".
		/// </summary>
		public override string GetOpeningSizeDisplayString(int openingIndex)
		{
			OpeningSize openingSize = null;
			itemSize.OpeningSizes.TryGetValue(openingIndex, out openingSize);

			string display = string.Empty;
			if (openingSize == null) {
				display = specialCharacter;
			}
			else {
				display = openingSize.DisplayString(dimensionDisplayStyle, roundRulerUnitsToNearest);
				if (string.IsNullOrEmpty(display)) {
					display = specialCharacter;
				}
			}

			return display;
		}
	}
}
