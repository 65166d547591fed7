/*
 * Parses like the normal strategy, then may shift openings to leave index 2 empty. This happens
 * when fewer openings were parsed than the declared total, and the total is exactly three or
 * exactly two openings were parsed for a larger total. Openings from index 2 onward move one place
 * right and index 2 becomes a null gap. Example: "A, B" with a total of 3 ends as 1 = A, 2 = null,
 * 3 = B.
 */
using System;
using System.Linq;

namespace DorsaVo.Common.Services
{
    public class ItemSizeParseOpeningsSparseOpenings : ItemSizeParseOpeningsNormal
    {
        public ItemSizeParseOpeningsSparseOpenings()
            : base()
        {
        }

        public override void Parse(string sizeString, ItemSize itemSize, ref int totalOpeningCount)
        {
            base.Parse(sizeString, itemSize, ref totalOpeningCount);
            if (totalOpeningCount < 4 || itemSize.OpeningSizes.Count == 2)
                MoveSparseDimensionOpeningSizes(itemSize, totalOpeningCount);
        }

        private void MoveSparseDimensionOpeningSizes(ItemSize itemSize, int totalOpeningCount)
        {
            // A shift needs room: a total above 2 and fewer parsed openings than that total.
            if (totalOpeningCount > 2 && itemSize.OpeningSizes.Count < totalOpeningCount)
                RightShiftOpenings(itemSize, totalOpeningCount);
        }

        private void RightShiftOpenings(ItemSize itemSize, int totalOpeningCount)
        {
            // grab opening sizes
            OpeningSize o1 = itemSize.GetOpening(1);
            OpeningSize o2 = itemSize.GetOpening(2);
            OpeningSize o3 = itemSize.GetOpening(3);
            OpeningSize o4 = itemSize.GetOpening(4);
            OpeningSize o5 = itemSize.GetOpening(5);
            OpeningSize o6 = itemSize.GetOpening(6);
            // Clearing lets AddOpening re-add every index without a duplicate-key exception.
            itemSize.OpeningSizes.Clear();

            // Copies run from the highest index down so each source is read before it is
            // overwritten; copying into an existing OpeningSize changes that instance's values in
            // place.
            if (totalOpeningCount > 5) o6 = CopyOpeningSize(o5, o6);
            if (totalOpeningCount > 4) o5 = CopyOpeningSize(o4, o5);
            if (totalOpeningCount > 3) o4 = CopyOpeningSize(o3, o4);
            if (totalOpeningCount > 2) o3 = CopyOpeningSize(o2, o3);
            o2 = null;

            // re-add back openings
            itemSize.AddOpening(1, o1);
            // Every index up to the declared total is re-added, null ones included, so Count
            // becomes the total, at most six.
            if (totalOpeningCount > 1) itemSize.AddOpening(2, o2);
            if (totalOpeningCount > 2) itemSize.AddOpening(3, o3);
            if (totalOpeningCount > 3) itemSize.AddOpening(4, o4);
            if (totalOpeningCount > 4) itemSize.AddOpening(5, o5);
            if (totalOpeningCount > 5) itemSize.AddOpening(6, o6);
        }

        private OpeningSize CopyOpeningSize(OpeningSize fromOpeningSize, OpeningSize toOpeningSize)
        {
            // A null source yields null, dropping whatever the target held; otherwise the target
            // is reused or created and takes the source's values.
            if (fromOpeningSize == null) return null;
            if (toOpeningSize == null) toOpeningSize = new OpeningSize();
            toOpeningSize.Copy(fromOpeningSize);
            return toOpeningSize;
        }
    }
}
