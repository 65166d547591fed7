/*
 * Splits an item size string into openings on the item's OpeningSeparator and adds each piece to
 * the item with a 1-based index.
 */
using System;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public abstract class ItemSizeParseOpeningsBase
	{
		protected ItemSizeParseOpeningsBase()
		{
		}

		protected string[] GetOpeningStrings(string sizeString, ItemSize itemSize)
		{
			// The separator is trimmed and matched in lower and upper case, so " x " splits on
			// both "x" and "X". An empty input still yields one empty opening.
			return sizeString.Split(new[] { itemSize.OpeningSeparator.Trim().ToLower(), itemSize.OpeningSeparator.Trim().ToUpper() }, StringSplitOptions.None);
		}

		protected virtual OpeningSize GetOpeningSize(string openingSizeString)
		{
			return new OpeningSize(openingSizeString.Trim());
		}
	}

	public class ItemSizeParseOpeningsNormal : ItemSizeParseOpeningsBase, IItemSizeParseOpenings
	{
		public ItemSizeParseOpeningsNormal()
		{
		}

		public virtual void Parse(string sizeString, ItemSize itemSize, ref int totalOpeningCount)
		{
			string[] openingStrings = GetOpeningStrings(sizeString, itemSize);

			var openingIndex = 1;
			foreach (string s in openingStrings) {
				itemSize.AddOpening(openingIndex, GetOpeningSize(s));
				openingIndex++;
			}

			// A caller-supplied positive total is kept; only zero or a negative value is replaced
			// by the number of openings just parsed.
			if (totalOpeningCount <= 0) {
				totalOpeningCount = itemSize.OpeningCount;
			}
		}
	}
}
