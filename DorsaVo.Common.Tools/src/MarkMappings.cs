using System;
using DorsaVo.Common.Interface;
using System.Collections.Generic;
using System.Text;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// An ordered list of mark-to-text pairs. Several entries share one mark, so the order of the
    /// list decides which text wins in each direction.
    /// </summary>
    public class MarkMappings : List<MarkMapping>
    {
        public MarkMappings()
        {
            this.Add(new MarkMapping("º", "?"));   //masculine ordinal indicator
            this.Add(new MarkMapping("º", "&#8723;"));   //masculine ordinal indicator
            this.Add(new MarkMapping("°", "?"));   // degree sign
            this.Add(new MarkMapping("°", "&#8451;"));   // degree sign
            this.Add(new MarkMapping("°", "&#176;"));   // degree sign
            this.Add(new MarkMapping("°", "&deg;"));   // degree sign
            this.Add(new MarkMapping("ˉ", "&#713;"));   //macron
            this.Add(new MarkMapping("ˉ", "&macr;"));   //macron
            this.Add(new MarkMapping("˚", "?"));   //ring above
            this.Add(new MarkMapping("˚", "&#730;"));   //ring above
        }

        /// <summary>
        /// Replaces every mark with its paired text, in list order. A null input gives an empty
        /// string, never null.
        /// </summary>
        public string ConvertToAscii(string withMarks)
        {
            if (withMarks == null)
            {
                return string.Empty;
            }

            string result = withMarks;

            foreach (MarkMapping mark in this)
            {
                // After the first pair for a mark has replaced it, later pairs for the same mark
                // find nothing, so the first listed text always wins.
                result = result.Replace(mark.Mark, mark.Ascii);
            }

            return result;
        }

        /// <summary>
        /// Reverses the mapping, in list order. Every listed text, including each alternative form
        /// of one mark, turns back into that mark. A null input gives an empty string.
        /// </summary>
        public string ConvertToMarks(string withAscii)
        {
            if (withAscii == null)
            {
                return string.Empty;
            }

            string result = withAscii;

            foreach (MarkMapping mark in this)
            {
                result = result.Replace(mark.Ascii, mark.Mark);
            }

            return result;
        }

        /// <summary>
        /// Strips both the marks and all their text forms. A null input gives an empty string.
        /// </summary>
        public string RemoveMarks(string originalString)
        {
            if (originalString == null)
            {
                return string.Empty;
            }

            string result = originalString;

            foreach (MarkMapping mark in this)
            {
                // Texts are removed before marks in each pass, so an entity such as "&deg;" is
                // dropped whole rather than left as stray text.
                result = result.Replace(mark.Ascii, string.Empty);
                result = result.Replace(mark.Mark, string.Empty);                
            }

            return result;
        }
    }
}
