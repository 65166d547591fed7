/*
 * A StringWriter whose Encoding property reports UTF-8 instead of the base class's UTF-16. Writers
 * such as XmlWriter use this property for the declaration they emit.
 */
using System;
using System.Text;
using System.IO;

namespace DorsaVo.Common.Tools
{
    public sealed class StringWriterUtf8 : StringWriter
    {
        public StringWriterUtf8()
        { }

        public StringWriterUtf8(IFormatProvider formatProvider)
            : base(formatProvider)
        { }

        public StringWriterUtf8(StringBuilder stringBuilder)
            : base(stringBuilder)
        { }

        public StringWriterUtf8(StringBuilder stringBuilder, IFormatProvider formatProvider)
            : base(stringBuilder, formatProvider)
        { }

        public override Encoding Encoding
        {
            // Force Encoding
            get { return Encoding.UTF8; }
        }
    }
}
