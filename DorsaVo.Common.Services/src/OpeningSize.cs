/*
 * Holds one OpeningDimension as an opening's size, which can be built from a dimension, a number,
 * a nullable number or a string. Display formatting is passed on to that dimension. Every
 * dimension name, whether diameter, width, depth or any other, resolves to the same stored
 * dimension.
 */
namespace DorsaVo.Common.Services {
    using System;

    public class OpeningSize {
        private OpeningDimension dimension;

        /// <summary>
        /// The injection constructor starts at a zero dimension by chaining to the double overload.
        /// </summary>
        [Ninject.Inject]
        public OpeningSize() : this(0d) { }
        public OpeningSize(OpeningDimension dimension) { this.dimension = dimension; }
        public OpeningSize(double dimension) { this.dimension = new OpeningDimension(dimension); }
        public OpeningSize(Nullable<double> dimension) { this.dimension = new OpeningDimension(dimension); }
        public OpeningSize(string openingSize) { this.dimension = new OpeningDimension(openingSize); }
        public string DisplayString(DimensionDisplayStyle dimensionDisplayStyle) { return this.dimension.DisplayString(dimensionDisplayStyle); }
        public string DisplayString(DimensionDisplayStyle dimensionDisplayStyle, int precision) { return this.dimension.DisplayString(dimensionDisplayStyle, precision); }
        public string DisplayString(DimensionDisplayStyle dimensionDisplayStyle, RoundRulerUnitsToNearest toNearest) { return this.dimension.DisplayString(dimensionDisplayStyle, toNearest); }

        public OpeningDimension GetDimension(DimensionName dimensionName) {
            switch (dimensionName) {
                case DimensionName.Diameter:
                case DimensionName.Width:
                case DimensionName.Depth: return this.dimension;
            }

            return this.dimension;
        }

        public Nullable<double> GetDimensionValue(DimensionName dimensionName) {
            var dim = this.GetDimension(dimensionName);
            // A null stored dimension gives null here rather than throwing.
            return dim == null ? null : dim.Value;
        }

        /// <summary>
        /// Assigns the source's stored dimension, so a null fromOpeningSize throws
        /// NullReferenceException.
        /// </summary>
        public void Copy(OpeningSize fromOpeningSize) { this.dimension = fromOpeningSize.dimension; }
    }
}
