/*
 * Encodes bytes to Base32 text and decodes them back, using the standard A–Z, 2–7 alphabet with
 * five bits per character. ToBytes drops '=' padding and packs each character's five bits into
 * bytes, starting at the most significant bit. ToString does the reverse, writing upper-case
 * characters and padding to a multiple of eight. CharToValue and ValueToChar map between
 * characters and 5-bit values and throw on anything outside the alphabet.
 */
using System;

namespace DorsaVo.Common.Tools
{
    public class Base32Encoding
    {
        public static byte[] ToBytes(string input)
        {
            // Only null or empty input throws; a string of padding alone trims to empty and gives
            // an empty array.
            if (string.IsNullOrEmpty(input))
            {
                throw new ArgumentNullException(@"input");
            }

            input = input.TrimEnd('='); //remove padding characters
            // Leftover bits that do not fill a byte are dropped: 8 characters carry 40 bits, which
            // is 5 bytes, and 7 carry 35 bits, which is 4 bytes.
            int byteCount = input.Length * 5 / 8; //this must be TRUNCATED
            byte[] returnArray = new byte[byteCount];

            // bitsRemaining counts the low bits of curByte that are still unfilled.
            byte curByte = 0, bitsRemaining = 8;
            int mask = 0, arrayIndex = 0;

            foreach (char c in input)
            {
                int cValue = CharToValue(c);

                // When a whole character fits, its value goes just below the bits already set; the
                // first character fills the top five bits and leaves 3 free.
                if (bitsRemaining > 5)
                {
                    mask = cValue << (bitsRemaining - 5);
                    curByte = (byte)(curByte | mask);
                    bitsRemaining -= 5;
                }
                else
                {
                    // Otherwise the value's top bits finish the byte and the rest start the next
                    // one: with 3 bits free the top 3 close the byte, the low 2 shift by 6 to the
                    // top of the next, and 6 stay free.
                    mask = cValue >> (5 - bitsRemaining);
                    curByte = (byte)(curByte | mask);
                    returnArray[arrayIndex++] = curByte;
                    curByte = (byte)(cValue << (3 + bitsRemaining));
                    bitsRemaining += 3;
                }
            }

            //if we didn't end with a full byte
            if (arrayIndex != byteCount)
            {
                // Writes the trailing partial byte when the loop stopped short of byteCount.
                returnArray[arrayIndex] = curByte;
            }

            return returnArray;
        }

        public static string ToString(byte[] input)
        {
            if (input == null || input.Length == 0)
            {
                throw new ArgumentNullException(@"input");
            }

            // Output is always whole groups of 8 characters: one input byte gives two data
            // characters and six '='.
            int charCount = (int)System.Math.Ceiling(input.Length / 5d) * 8;
            char[] returnArray = new char[charCount];

            // bitsRemaining is how many bits of nextChar still have to come from the next byte.
            byte nextChar = 0, bitsRemaining = 5;
            int arrayIndex = 0;

            foreach (byte b in input)
            {
                // The byte's top bits complete the pending character; for the first byte these are
                // its top five bits.
                nextChar = (byte)(nextChar | (b >> (8 - bitsRemaining)));
                returnArray[arrayIndex++] = ValueToChar(nextChar);

                // When fewer than 4 bits were needed, at least five remain in the byte, so a
                // second full character is taken from its middle.
                if (bitsRemaining < 4)
                {
                    nextChar = (byte)((b >> (3 - bitsRemaining)) & 31);
                    returnArray[arrayIndex++] = ValueToChar(nextChar);
                    bitsRemaining += 5;
                }

                // The byte's unused low bits move to the top of the next character; after the
                // first byte 3 bits are kept and 2 are still needed.
                bitsRemaining -= 3;
                nextChar = (byte)((b << bitsRemaining) & 31);
            }

            //if we didn't end with a full char
            if (arrayIndex != charCount)
            {
                // The last partial character is written with its low bits zero, then '=' fills out
                // the group.
                returnArray[arrayIndex++] = ValueToChar(nextChar);
                while (arrayIndex != charCount) returnArray[arrayIndex++] = '='; //padding
            }

            return new string(returnArray);
        }

        #region Utilities
        private static int CharToValue(char c)
        {
            int value = (int)c;

            //65-90 == uppercase letters
            if (value < 91 && value > 64)
            {
                return value - 65;
            }
            //50-55 == numbers 2-7
            if (value < 56 && value > 49)
            {
                // '2' to '7' map to 26 to 31, after the 26 letters.
                return value - 24;
            }
            //97-122 == lowercase letters
            if (value < 123 && value > 96)
            {
                // Lower-case letters decode the same as upper-case ones.
                return value - 97;
            }

            throw new ArgumentException(@"Character is not a Base32 character.", "c");
        }

        /// <summary>
        /// Values 26 to 31 map back to '2' to '7'; letters always come out upper-case.
        /// </summary>
        private static char ValueToChar(byte b)
        {
            if (b < 26)
            {
                return (char)(b + 65);
            }

            if (b < 32)
            {
                return (char)(b + 24);
            }

            throw new ArgumentException(@"Byte is not a value Base32 value.", "b");
        }
        #endregion Utilities
    }
}
