/*
 * Describes an item's size as up to six numbered opening sizes, kept in a dictionary keyed 1 to 6,
 * plus a declared total opening count. Openings come either from OpeningSize arguments, with every
 * such constructor chaining down to the six-opening one, or from a size string handed to a parse
 * strategy chosen by ItemSizeParseMethod. That strategy receives this object and the count field
 * by reference. DisplayString picks a display strategy by SizeDisplayStringStyle and hands it this
 * object with the dimension style and rounding. Separators start from defaults and take IState
 * overrides during construction.
 */
using System;
using System.Collections.Generic;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    public class ItemSize
    {
        /// <summary>
        /// Highest opening index; AddOpening and GetOpening reject indexes outside 1 to 6.
        /// </summary>
        private const int maxOpenings = 6;

        /// <summary>
        /// Zero means no declared total, in which case OpeningCount reports the number of stored
        /// openings instead.
        /// </summary>
        private int totalOpeningCount;

        public const string DefaultDimensionSeparator = "x";
        public const string DefaultSizeOpeningSeparator = ", ";

        /// <summary>
        /// Create an itemSize to 6 openings
        /// </summary>
        public ItemSize(OpeningSize opening1, OpeningSize opening2, OpeningSize opening3, OpeningSize opening4, OpeningSize opening5,
            OpeningSize opening6, int totalOpeningCount)
            :
            this(totalOpeningCount)
        {
            GuardAgainst.ArgumentIsNull(opening1, "opening1");

            OpeningSizes.Add(1, opening1);
            // An opening is stored when it or any later opening is non-null, so inner gaps are
            // kept as null entries while trailing nulls are dropped. Example: (A, null, C, null,
            // null, null) stores keys 1, 2 and 3 with key 2 null, giving Count 3.
            if (opening2 != null || opening3 != null || opening4 != null || opening5 != null || opening6 != null)
                OpeningSizes.Add(2, opening2);
            if (opening3 != null || opening4 != null || opening5 != null || opening6 != null)
                OpeningSizes.Add(3, opening3);
            if (opening4 != null || opening5 != null || opening6 != null)
                OpeningSizes.Add(4, opening4);
            if (opening5 != null || opening6 != null)
                OpeningSizes.Add(5, opening5);
            if (opening6 != null)
                OpeningSizes.Add(6, opening6);
        }
        
        /// <summary>
        /// Create an itemSize to 5 openings
        /// </summary>
        public ItemSize(OpeningSize opening1, OpeningSize opening2, OpeningSize opening3, OpeningSize opening4, OpeningSize opening5, int totalOpeningCount)
            :
            this(opening1, opening2, opening3, opening4, opening5, null, totalOpeningCount)
        {
        }
        
        /// <summary>
        /// Create an itemSize to 4 openings
        /// </summary>
        public ItemSize(OpeningSize opening1, OpeningSize opening2, OpeningSize opening3, OpeningSize opening4, int totalOpeningCount)
            :
            this(opening1, opening2, opening3, opening4, null, totalOpeningCount)
        {
        }
        
        /// <summary>
        /// Create an itemSize to 3 openings
        /// </summary>
        public ItemSize(OpeningSize opening1, OpeningSize opening2, OpeningSize opening3, int openingCount)
            : this(opening1, opening2, opening3, null, openingCount)
        {
        }
        
        /// <summary>
        /// Create an itemSize to 2 openings
        /// </summary>
        public ItemSize(OpeningSize opening1, OpeningSize opening2, int totalOpeningCount)
            : this(opening1, opening2, null, totalOpeningCount)
        {
        }

        /// <summary>
        /// Create an itemSize from a sizeString
        /// </summary>
	    /// <param name="totalOpeningCount">If non-zero will make sure there are at least count openings</param>
        public ItemSize(string sizeString, int totalOpeningCount, ItemSizeParseMethod itemSizeParseMethod)
            : this(totalOpeningCount)
        {
            // The chained constructor has already created the dictionary and separators that
            // parsing relies on; parsing clears the dictionary before filling it.
            ParseOpeningSizes(sizeString, itemSizeParseMethod);
        }
        
        /// <summary>
        /// Create an itemSize from a sizeString
        /// </summary>
        public ItemSize(string sizeString, ItemSizeParseMethod itemSizeParseMethod)
            : this(0)
        {
            // Parsing starts from a total of zero; a count the parser writes back through its ref
            // parameter becomes OpeningCount.
            ParseOpeningSizes(sizeString, itemSizeParseMethod);
        }
        
        /// <summary>
        /// Create an itemSize with a single opening
        /// </summary>
        public ItemSize(OpeningSize opening1, int totalOpeningCount)
            : this(opening1, null, totalOpeningCount)
        {
        }

        /// <summary>
        /// Create an itemSize from a sizeString
        /// </summary>
	    /// <param name="totalOpeningCount">If non-zero will make sure there are at least count openings</param>
        public ItemSize(string sizeString, int totalOpeningCount)
            : this(sizeString, totalOpeningCount, ItemSizeParseMethod.Normal)
        {
            // This runs after parsing, so the caller's count replaces any count the parser wrote
            // back.
            this.totalOpeningCount = totalOpeningCount;
        }

        /// <summary>
        /// Create an ItemSize
        /// </summary>
        public ItemSize(int totalOpeningCount)
        {
            OpeningCount = totalOpeningCount;
            OpeningSizes = new Dictionary<int, OpeningSize>();
            // State has not been assigned yet at this point, so InitializeSeparators resolves it
            // from the factory.
            InitializeSeparators();
        }

        /// <summary>
        /// Parameterless constructor marked for Ninject injection; it behaves like ItemSize(0).
        /// </summary>
        [Ninject.Inject]
        public ItemSize() : this(0)
        {
        }

        /// <summary>
        /// Counts dictionary entries, including null entries kept as gaps.
        /// </summary>
        public int Count { get { return OpeningSizes.Count; } }

        public string DimensionSeparator { get; set; }

        /// <summary>
        /// Returns the declared total when it is non-zero, else Count. Example: with two stored
        /// openings, a total of 0 reports 2 and a total of 4 reports 4.
        /// </summary>
        public int OpeningCount
        {
            get
            {
                if (totalOpeningCount == 0) return Count;
                return totalOpeningCount;
            }
            set
            {
                totalOpeningCount = value;
            }
        }

        public string OpeningSeparator { get; set; }

        public Dictionary<int, OpeningSize> OpeningSizes { get; private set; }

        /// <summary>
        /// Supplies the separator overrides and the default display style; the DisplayString
        /// overloads without a style argument dereference it, so it must be non-null for them.
        /// </summary>
        public IState State { get; set; }

        public void AddOpening(int openingIndex, OpeningSize opening)
        {
            // Null openings are accepted, and Dictionary.Add throws ArgumentException if the index
            // is already stored.
            GuardAgainst.ArgumentNumberIsInRange(openingIndex, "openingIndex", 1, maxOpenings);
            OpeningSizes.Add(openingIndex, opening);
        }
        
        public string DisplayString(DimensionDisplayStyle dimensionDisplay)
        {
            // The style comes from the Company_SizeDisplayStyle state value, and the next overload
            // adds the company ruler rounding setting.
            return DisplayString(dimensionDisplay, GetDefaultSizeDisplayStyle());
        }

        public string DisplayString(DimensionDisplayStyle dimensionDisplay, SizeDisplayStringStyle sizeDisplayStringStyle)
        {
            return DisplayString(dimensionDisplay, sizeDisplayStringStyle, RoundRulerUnitsToNearestHelper.GetCompanySetting());
        }

        public string DisplayString(DimensionDisplayStyle dimensionDisplay, RoundRulerUnitsToNearest toNearest)
        {
            return DisplayString(dimensionDisplay, GetDefaultSizeDisplayStyle(), toNearest);
        }

        public string DisplayString(DimensionDisplayStyle dimensionDisplayStyle, SizeDisplayStringStyle sizeDisplayStringStyle, RoundRulerUnitsToNearest toNearest)
        {
            IItemSizeDisplayString displayStringClass;
            // Each style maps to its own display class; a style not listed throws
            // InvalidOperationException.
            switch (sizeDisplayStringStyle)
            {
                case SizeDisplayStringStyle.Normal:
                    displayStringClass = new ItemSizeNormalDisplayString();
                    break;
                case SizeDisplayStringStyle.Full:
                    displayStringClass = new ItemSizeFullDisplayString();
                    break;
                case SizeDisplayStringStyle.NullAsUnderscore:
                    displayStringClass = new ItemSizeNullAsUnderscoreDisplayString();
                    break;
                default:
                    throw new InvalidOperationException(String.Format("sizeStringStyle {0} is not implemented", sizeDisplayStringStyle.ToString()));
            }
            return displayStringClass.GetDisplayString(this, dimensionDisplayStyle, toNearest);
        }

        public double? GetDimensionValue(int openingIndex, DimensionName dimensionName)
        {
            // Returns null both when the opening is absent and when it is stored as a null gap; an
            // index outside 1 to 6 throws from GetOpening.
            var openingSize = GetOpening(openingIndex);
            if (openingSize != null)
                return openingSize.GetDimensionValue(dimensionName);
            return null;
        }

        public OpeningSize GetOpening(int openingIndex)
        {
            GuardAgainst.ArgumentNumberIsInRange(openingIndex, "openingIndex", 1, maxOpenings);
            OpeningSize openingSize;
            // TryGetValue leaves openingSize null when the index is not stored, so a missing
            // opening comes back as null instead of throwing.
            bool success = OpeningSizes.TryGetValue(openingIndex, out openingSize);
            return openingSize;
        }

        public void ParseOpeningSizes(string sizeString, ItemSizeParseMethod itemSizeParseMethod)
        {
            // Clearing first makes each parse replace earlier openings rather than merge with
            // them.
            OpeningSizes.Clear();
            IItemSizeParseOpenings itemSizeParseOpenings;
            switch (itemSizeParseMethod)
            {
                case ItemSizeParseMethod.Normal:
                    itemSizeParseOpenings = new ItemSizeParseOpeningsNormal();
                    break;
                case ItemSizeParseMethod.SparseOpenings:
                    itemSizeParseOpenings = new ItemSizeParseOpeningsSparseOpenings();
                    break;
                case ItemSizeParseMethod.UnderscoreAsNull:
                    itemSizeParseOpenings = new ItemSizeParseOpeningsUnderscoreAsNull();
                    break;
                default:
                    throw new InvalidOperationException(String.Format("itemSizeParseMethod {0} is not implemented", itemSizeParseMethod.ToString()));
            }
            // The count field is passed by reference so the strategy can read the declared total
            // and change it.
            itemSizeParseOpenings.Parse(sizeString, this, ref totalOpeningCount);
        }
        
        private SizeDisplayStringStyle GetDefaultSizeDisplayStyle()
        {
            return State.GetState<SizeDisplayStringStyle>("Company_SizeDisplayStyle");
        }

        private void InitializeSeparators()
        {
            // Defaults are set before the try block so they remain if resolving or reading the
            // state fails; the catch swallows any such exception.
            OpeningSeparator = DefaultSizeOpeningSeparator;
            DimensionSeparator = DefaultDimensionSeparator;
            try
            {
                if (State == null) State = CreationFactory.Factory.GetInterfacedInstance<IState>();
                if (State != null)
                {
                    string openingSeparator = State.GetState<string>("Default_Size_Opening_Separator");
                    // A null or empty state value is ignored, leaving the default separator in
                    // place.
                    if (!String.IsNullOrEmpty(openingSeparator))
                        OpeningSeparator = openingSeparator;
                    string dimensionSeparator = State.GetState<string>("Default_Size_Dimension_Separator");
                    if (!String.IsNullOrEmpty(dimensionSeparator))
                        DimensionSeparator = dimensionSeparator;
                }
            }
            catch
            {
            }
        }
    }
}
