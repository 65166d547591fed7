/*
 * Holds a pair of strings, Mark and Ascii, both set by the constructor and settable afterward.
 */
namespace DorsaVo.Common.Tools
{
    public class MarkMapping
    {
        #region Constructors and Destructors

            public MarkMapping(string mark, string ascii)
            {
                this.Mark = mark;
                this.Ascii = ascii;
            }

        #endregion

        #region Public Properties

            public string Ascii { get; set; }

            public string Mark { get; set; }

        #endregion
    }
}
