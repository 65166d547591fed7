/*
 * Decodes the string table resource once, in the static constructor, and returns interned strings
 * read at byte offsets within it. The resource name is the assembly name written twice.
 */
using System.IO;
using System.Reflection;
using System.Text;

namespace EmbeddedResourceCodec
{
    internal class ResourceStrings
    {
        internal static readonly byte[] StringTable;

        static ResourceStrings()
        {
            if (StringTable == null)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + assembly.GetName().Name);
                StringTable = ResourceDecoder.DecodeResource(stream);
            }
        }

        /// <summary>
        /// The top bits of the first byte set the width of the length prefix. A leading 0 gives one
        /// byte (0–127), 10 gives two bytes with 14 bits, and 11 gives four bytes with 30 bits. For
        /// example, 0x81 0x02 gives (0x01 &lt;&lt; 8) | 0x02 = 258.
        /// </summary>
        internal static string ReadString(int offset)
        {
            int length;
            if ((StringTable[offset] & 0x80) == 0)
            {
                length = StringTable[offset];
                offset++;
            }
            else if ((StringTable[offset] & 0x40) == 0)
            {
                length = (StringTable[offset] & ~0x80) << 8;
                length |= StringTable[offset + 1];
                offset += 2;
            }
            else
            {
                length = (StringTable[offset] & ~0xC0) << 24;
                length |= StringTable[offset + 1] << 16;
                length |= StringTable[offset + 2] << 8;
                length |= StringTable[offset + 3];
                offset += 4;
            }

            if (length < 1)
            {
                return string.Empty;
            }

            // The length counts bytes, not characters, because UTF-16 uses two bytes per
            // character, so 258 bytes give 129 characters.
            string text = Encoding.Unicode.GetString(StringTable, offset, length);
            return string.Intern(text);
        }
    }
}
