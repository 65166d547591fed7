/*
 * Provides static string utilities: hex and ASCII conversion, file reading and writing, character
 * validation, camel-case splitting, tokenizing and unique abbreviation. Most methods stand alone,
 * but the hex helpers chain: ToHexString encodes through ToByteArray and ByteArrayToHexString, and
 * FromHexString reverses that through HexStringToByteArray and FromByteArray. The SaveToFile
 * overloads funnel into two four-argument versions, one for a single string and one for a list.
 * SentenceFromCamelCapped hands each break decision to WordShouldBeBroken, and
 * GetUniqueAbbreviation draws candidates in order from one nested UniqueAbbreviationCounts
 * instance whose counters grow with every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools.Extensions;

namespace DorsaVo.Common.Tools
{
    public static class StringHelper
    {
        #region Public methods

        /// <summary>
        /// Each byte becomes two uppercase hex digits with no separator, so { 0x0A, 0xFF } gives
        /// "0AFF" and the result is twice the array length.
        /// </summary>
        public static string ByteArrayToHexString(this byte[] array)
        {
            StringBuilder hex = new StringBuilder(array.Length);
            foreach (byte b in array)
            {
                hex.Append(b.ToString(@"X2"));
            }

            return hex.ToString();
        }

        /// <summary>
        /// The delimiter appears only when both parts are non-empty: ("a", "b", "-") gives "a-b",
        /// ("a", null, "-") gives "a", and two empty or null inputs give an empty string, never
        /// null.
        /// </summary>
        public static string ConcatenateAndDelimitString(string string1, string string2, string delimiter)
        {
            string returnValue = string.Empty;
            if (!string.IsNullOrEmpty(string1))
            {
                if (string.IsNullOrEmpty(string2))
                {
                    returnValue = string1;
                }
                else 
                {
                    returnValue = string.Format("{0}{1}{2}", string1, delimiter, string2);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(string2))
                {
                    returnValue = string2;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Validates that the specified string does not contain any of the specified
        /// character values. This is useful for validating input against file
        /// naming or metadata naming conventions. For example, the following call to this 
        /// method validates that path does not contain any invalid characters.
        /// string path = ...;
        /// string errorMesssage;
        /// bool success = string.ContainsOnlyValidCharacters( path, System.IO.Path.GetInvalidPathChars(), out errorMessage )
        /// 
        /// For both Windows or Linux files systems, the following call may be used to validate that the path does not 
        /// contain any characters that would cause various tools to fail when used on a path. Note that this is considered
        /// a partial check because it does not test for the system MAX_PATH limit.
        /// string path = ...;
        /// string errorMessage;
        /// bool success = StringHelper.ContainsOnlyValidCharacters( path, SystemIOHelper.GetPartiallyInvalidChars( Extensions.FileSystem.CurrentDestSystem() ), localization, out errorMesssage );
        /// </summary>
        /// <param name="value">The string to be validated.</param>
        /// <param name="valueMustNotContainChars">A list of characters that must not be contained in the specified string.</param>
        /// <param name="errorMessage">An error message describing what characters are contained in the specefied string.</param>
        /// <returns>true if the string contains only valid characters, false otherwise.</returns>
        public static bool ContainsOnlyValidCharacters(string value, IEnumerable<char> valueMustNotContainChars, ILocalization localization, out string errorMessage)
        {
            // The error message stays empty unless a forbidden character is found.
            errorMessage = string.Empty;
            bool validated = true;

            string invalidChars = string.Empty;
            string validChars = string.Empty;
            // Two strings are built in the same pass: validChars gathers every character of the
            // forbidden list for the message, and invalidChars gathers only the forbidden ones
            // actually present in value.
            foreach (char invalidChar in valueMustNotContainChars)
            {
                validChars += invalidChar;
                string searchChar = invalidChar.ToString();
                // The second test keeps invalidChars free of repeats when the forbidden list holds
                // the same character twice; validChars still receives the repeat.
                if (value.Contains(searchChar) &&
                    !invalidChars.Contains(searchChar))
                {
                    validated = false;
                    invalidChars += searchChar;
                }
            }

            if (!validated)
            {
                // The message template comes from the localization source under key "10049"; {0}
                // receives the full forbidden list and {1} the characters that were found.
                errorMessage = string.Format(localization.Get<string>("10049", typeof (StringHelper)), validChars, invalidChars);
            }

            return validated;
        }

        /// <summary>
        /// Uses '_' as the replacement character.
        /// </summary>
        public static string FileNameSafe(this string value)
        {
            return FileNameSafe(value, '_');
        }

        public static string FileNameSafe(this string value, char replacementCharacter)
        {
            // Null, empty and whitespace-only input all return an empty string rather than a name
            // made of blanks.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            List<char> invalidChars = new List<char>(Path.GetInvalidFileNameChars());

            StringBuilder builder = new StringBuilder();
            // Each character is copied or replaced one-for-one, so the result keeps the input
            // length; "a:b" becomes "a_b" on a platform where ':' is an invalid file name
            // character.
            for (int i = 0; i < value.Length; i++)
            {
                if (invalidChars.Contains(value[i]))
                {
                    builder.Append(replacementCharacter);
                }
                else
                {
                    builder.Append(value[i]);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// ASCIIEncoding decodes bytes above 0x7F as '?', so only 7-bit data round-trips through
        /// this method.
        /// </summary>
        public static string FromByteArray(byte[] value)
        {
            ASCIIEncoding encoder = new ASCIIEncoding();
            return encoder.GetString(value);
        }

        /// <summary>
        /// Expects pairs of hex digits encoding ASCII text, such as the output of ToHexString;
        /// "4142" decodes to "AB".
        /// </summary>
        public static string FromHexString(string hexToConvert)
        {
            byte[] byteArray = HexStringToByteArray(hexToConvert);
            return FromByteArray(byteArray);
        }

        public static string FromMemoryStream(MemoryStream stream)
        {
            // ToArray copies the whole buffer regardless of Position, so the rewind does not
            // change the result; it leaves the caller's stream positioned at its start.
            stream.Position = 0;
            return Encoding.ASCII.GetString(stream.ToArray());
        }

        public static string GetFirstLine(string source)
        {
            // Only the exact Environment.NewLine sequence counts as a line end; null or empty
            // input, or text without that sequence, is returned unchanged.
            if (!string.IsNullOrEmpty(source) &&
                (source.Contains(Environment.NewLine)))
            {
                return source.Substring(0, source.IndexOf(Environment.NewLine));
            }

            return source;
        }

        /// <summary>
        /// Draws candidates from one UniqueAbbreviationCounts until one is not a key of items. For
        /// "Total Cost" the candidates run "TC", "ToC", "TotC", "TotaC", "TotalC", "TotalCo" and so
        /// on, each lengthening the first word that is not yet complete.
        /// </summary>
        public static string GetUniqueAbbreviation(string name, Dictionary<string, string> items, int maxLength)
        {
            // Traverse the current names of the items and contruct
            // them from the list of words.
            StringHelper.UniqueAbbreviationCounts counts = new UniqueAbbreviationCounts(name, maxLength);
            string workingName = counts.GetNextAbbreviation();
            // With nothing to collide with, the first candidate (first letter of each word) is
            // returned.
            if ((items == null) || (items.Count == 0))
            {
                // No conflicts, no abbreviating
                return workingName;
            }

            // Each GetNextAbbreviation call advances the shared counters, so a key already taken
            // yields a different candidate on the next turn.
            while (items.ContainsKey(workingName))
            {
                workingName = counts.GetNextAbbreviation();
            };

            return workingName;
        }

        /// <summary>
        /// Turns a block of Hex in a string format into a byte array.
        /// Each 2 characters will be converted into 1 byte.
        /// </summary>
        /// <param name="text">A string that contains Hex characters.</param>
        /// <returns>A byte array that contains only the hex characters.</returns>
        public static byte[] HexStringToByteArray(string text)
        {
            // Two characters produce one byte, so "4A0F" gives { 0x4A, 0x0F }; an odd-length
            // string throws when the final pair is read past the end.
            byte[] returnValue = new byte[text.Length / 2];
            for (int x = 0; x < text.Length; x += 2)
            {
                // NumberStyles.HexNumber accepts both upper and lower case digits, so "ff" and
                // "FF" both parse to 255.
                returnValue[x / 2] = byte.Parse(string.Concat(text[x], text[x + 1]), System.Globalization.NumberStyles.HexNumber);
            }

            return returnValue;
        }

        /// <summary>
        /// long.TryParse with default styles also accepts a leading sign and surrounding
        /// whitespace, so "-12" and " 5 " return true, while values beyond the range of long return
        /// false.
        /// </summary>
        public static bool IsAllDigits(string stringToCheck)
        {
            long longValue;
            return (long.TryParse(stringToCheck, out longValue));
        }

        /// <summary>
        /// double.TryParse uses the current culture, so decimal separators, thousands separators
        /// and exponents follow that culture's rules.
        /// </summary>
        public static bool IsNumeric(string stringToCheck)
        {
            double doubleValue;
            return (double.TryParse(stringToCheck, out doubleValue));
        }

        /// <summary>
        /// A missing file returns an empty string, indistinguishable from an existing empty file;
        /// read errors on an existing file are not caught here.
        /// </summary>
        public static string ReadFromFile(this string fileName)
        {
            string buffer = string.Empty;

            if (File.Exists(fileName))
            {
                // StreamReader picks the encoding from a byte order mark and otherwise reads
                // UTF-8.
                using (TextReader reader = new StreamReader(fileName))
                {
                    buffer = reader.ReadToEnd();
                    reader.Close();
                }
            }

            return buffer;
        }


        public static string RemoveMarks(string originalString)
        {
            // Each call builds a new MarkMappings instance and delegates the work to it.
            MarkMappings mappings = new MarkMappings();
            return mappings.RemoveMarks(originalString);
        }

        /// <summary>
        /// Replaces the ASCII characters with multi-byte characters
        /// </summary>
        /// <param name="originalString">The original string to be converted</param>
        /// <returns>The new multi-byte converted string</returns>
        public static string ReplaceAsciiWithMarks(string originalString)
        {
            // Delegates to a new MarkMappings instance for each call.
            MarkMappings mappings = new MarkMappings();
            return mappings.ConvertToMarks(originalString);
        }

        public static string ReplaceMarksWithAscii(string originalString)
        {
            // Delegates to a new MarkMappings instance for each call.
            MarkMappings mappings = new MarkMappings();
            return mappings.ConvertToAscii(originalString);
        }

        public static bool SafeStringToInt(string strValue, bool nullMapsToZero, out int intValue, out string errorMessage)
        {
            // intValue stays 0 whenever the conversion fails, so callers can rely on it even when
            // the result is false.
            intValue = 0;
            errorMessage = string.Empty;
            bool successful = true;

            try
            {
                // int.Parse throws ArgumentNullException for a null string, so the null branch
                // below decides whether null maps to zero.
                intValue = int.Parse(strValue);
            }
            catch (ArgumentNullException)
            {
                // Null converts to 0 with success only when nullMapsToZero is set; otherwise it is
                // reported as a failure.
                if (nullMapsToZero)
                {
                    intValue = 0;
                }
                else
                {
                    successful = false;
                    errorMessage = "The given string to convert is null";
                }
            }
            catch(FormatException)
            {
                // int.Parse follows the current culture, so text such as "1.5" or "abc" lands
                // here.
                successful = false;
                errorMessage = string.Format("The given string \"{0}\" to convert is not a number", strValue);
            }
            catch (OverflowException)
            {
                // Values outside the int range, such as "3000000000", land here.
                successful = false;
                errorMessage = string.Format("The given string \"{0}\" represents a number that is either too large or too small.", strValue);
            }
            catch(Exception)
            {
                // This general catch follows the specific ones so they take precedence; any other
                // exception becomes a generic failure message.
                successful = false;
                errorMessage = string.Format("Unable to convert the given string \"{0}\" to an integer", strValue);
            }

            return successful;
        }

        public static bool SaveToFile(string fileName, string content)
        {
            // Creates missing directories and overwrites an existing file.
            return SaveToFile(fileName, content, true, true);
        }

        public static bool SaveToFile(string fileName, List<string> stringList)
        {
            // Creates missing directories and overwrites an existing file.
            return SaveToFile(fileName, stringList, true, true);
        }

        public static bool SaveToFile(string fileName, string content, bool createDirectory)
        {
            // Overwrites an existing file.
            return SaveToFile(fileName, content, createDirectory, true);
        }

        public static bool SaveToFile(this string fileName, string content, bool createDirectory, bool overwrite)
        {
            try
            {
                // An existing file is deleted before writing when overwrite is true; when it is
                // false the method returns false and the file is left untouched.
                if (File.Exists(fileName))
                {
                    if (overwrite)
                    {
                        File.Delete(fileName);
                    }
                    else
                    {
                        return false;
                    }
                }

                // The parent directory is created only when asked for and not already present;
                // SystemIOHelper does the creation.
                if (createDirectory &&
                    !Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    bool success = SystemIOHelper.CreateDirectory(Path.GetDirectoryName(fileName));
                }

                // StreamWriter writes UTF-8 text and replaces any file still present at the path.
                using (TextWriter writer = new StreamWriter(fileName))
                {
                    writer.Write(content);
                    writer.Close();
                }
            }
            catch (IOException exc)
            {
                // Only IOException is caught and logged as a warning with a false result; other
                // exceptions, such as UnauthorizedAccessException, reach the caller.
                EventBroker.LogException(
                    "Unable to get create file or traverse the directory structure.",
                    exc,
                    LoggerLevel.WARN);

                return false;
            }

            return true;
        }

        public static bool SaveToFile(string fileName, List<string> stringList, bool createDirectory)
        {
            // Overwrites an existing file.
            return SaveToFile(fileName, stringList, createDirectory, true);
        }

        public static bool SaveToFile(string fileName, List<string> stringList, bool createDirectory, bool overwrite)
        {
            // The existing file is deleted here, before ListHelper writes the list, and this check
            // is not wrapped in a try block, so a failed delete throws to the caller.
            if (File.Exists(fileName))
            {
                if (overwrite)
                {
                    File.Delete(fileName);
                }
                else
                {
                    return false;
                }
            }

            return ListHelper.SaveToFile(fileName, stringList, createDirectory);
        }

        public static string SentenceFromCamelCapped(this string camelCapped)
        {
            // Uses a single space as the separator, so "OneTwo" becomes "One Two".
            return SentenceFromCamelCapped(camelCapped, " ");
        }

        public static string SentenceFromCamelCapped(string camelCapped, string separator)
        {
            char currentChar;
            // Never reaches WordShouldBeBroken, because the first character is appended before any
            // break test runs.
            char previousChar = 'a';
            char charPlusOne;
            char charPlusTwo;
            int index = 0;
            string returnValue = string.Empty;

            if (camelCapped != null)
            {
                foreach (char charValue in camelCapped)
                {
                    currentChar = charValue;
                    // Positions past the end read as 'N', an uppercase letter, so at the end of a
                    // run like "ABC" the lookahead treats the string as still uppercase and adds
                    // no break before the last letter.
                    if ((index + 1) >= camelCapped.Length)
                    {
                        charPlusOne = 'N';
                    }
                    else
                    {
                        charPlusOne = camelCapped[index + 1];
                    }

                    if ((index + 2) >= camelCapped.Length)
                    {
                        charPlusTwo = 'N';
                    }
                    else
                    {
                        charPlusTwo = camelCapped[index + 2];
                    }

                    // No separator can precede the first character, because returnValue is still
                    // empty when it is processed.
                    if (!string.IsNullOrEmpty(returnValue))
                    {
                        if (WordShouldBeBroken(currentChar, previousChar, charPlusOne, charPlusTwo))
                        {
                            returnValue += separator;
                        }
                    }

                    // With "One2three" a separator is added before '2' (a digit after a letter)
                    // and before 't' (a letter after a digit), giving "One 2 three".
                    returnValue += currentChar;
                    previousChar = currentChar;
                    index++;
                }
            }

            return returnValue;
        }

        public static List<string> Split(string stringToSplit, string delimiter)
        {
            // StringSplitOptions.None keeps empty entries: "a,,b" split on "," gives "a", "" and
            // "b", and an empty input gives one empty entry.
            string[] strings = stringToSplit.Split(new string[] { delimiter }, StringSplitOptions.None);
            string[] values = strings;
            return new List<string>(values);
        }

        /// <summary>
        /// StrTok uses the delimiter string to split the source string into tokens.
        ///
        /// NOTE: You should keep a copy of the stringWithDelimeters the caller may need it
        ///
        /// </summary>
        /// <param name="stringWithDelimeters"></param>
        /// <param name="delimiter"></param>
        /// <returns>String</returns>
        public static string StrTok(ref string stringWithDelimeters, string delimiter)
        {
            // Each call removes the first token and its whole delimiter from the ref string and
            // returns the token, so repeated calls walk through the text.
            int delimIndex = stringWithDelimeters.IndexOf(delimiter);
            string returnValue = string.Empty;

            // The whole delimiter is removed along with the token.
            if (delimIndex > 0)
            {
                // For "a,b" and ",", the token "a" is returned and the source becomes "b".
                returnValue = stringWithDelimeters.Substring(0, delimIndex);
                stringWithDelimeters = stringWithDelimeters.Remove(0, delimIndex + delimiter.Length);
            }
            else
            {
                if (delimIndex == 0)
                {
                    // A delimiter at the start yields an empty token: ",b" returns "" and leaves
                    // "b".
                    returnValue = string.Empty;
                    stringWithDelimeters = stringWithDelimeters.Remove(0, delimiter.Length);
                }
                else
                {
                    // With no delimiter left, the remaining text is the last token and the source
                    // becomes empty, so a caller can stop when the source is empty.
                    returnValue = stringWithDelimeters;
                    if (stringWithDelimeters.Length > 0)
                    {
                        stringWithDelimeters = stringWithDelimeters.Remove(0);
                    }
                }
            }

            return returnValue;
        }

        public static byte[] ToByteArray(string value)
        {
            ASCIIEncoding encoder = new ASCIIEncoding();
            // Characters outside 7-bit ASCII encode as '?' (0x3F).
            return encoder.GetBytes(value);
        }

        public static string ToCsvList(IList list)
        {
            StringBuilder buffer = new StringBuilder();

            foreach (object item in list)
            {
                // Each item is converted with ToString and joined by commas; a null item throws
                // NullReferenceException.
                buffer.AppendWithDelimiter(@",", item.ToString());
            }

            return buffer.ToString();
        }

        public static string ToHexString(string stringToConvert)
        {
            // "AB" becomes bytes 65 and 66 and then "4142"; FromHexString reverses this for ASCII
            // text.
            return ByteArrayToHexString(ToByteArray(stringToConvert));
        }


        /// <summary>
        /// Trim's multple spaces between words to only contain one space between
        /// each word
        /// <example>
        /// This       is the sentence. It    has    multiple      spaces that are not removed. becomes 
        /// This is the sentence. It has multiple spaces that are not removed.
        /// </example>
        ///
        /// <example>
        /// 012345.  01234567. If the above example is a spreadsheet headeing. it could be important to
        /// keep the spacing.
        /// </example>
        /// <param name="stringToTrim"></param>
        /// <returns></returns>
        public static string TrimMultipleAdjacentSpaces(string stringToTrim)
        {
            string temp = stringToTrim;

            if (temp != null)
            {
                // Each Replace pass halves a run of spaces, so four spaces take two passes: four
                // to two, then two to one. Only the space character is handled, not tabs.
                while (temp.Contains("  "))
                {
                    temp = temp.Replace("  ", " ");
                }
            }

            return temp;
        }

        public static bool TryLoadFromFile(string fileName, out string text)
        {
            text = string.Empty;

            // A missing file returns false without logging; only read failures are logged.
            if (!File.Exists(fileName))
            {
                return false;
            }

            try
            {
                using (StreamReader reader = new StreamReader(fileName))
                {
                    text = reader.ReadToEnd();
                    reader.Close();
                }

                return true;
            }
            catch (IOException exc)
            {
                // IOException is logged at error level and reported as false; text stays empty.
                EventBroker.LogException(string.Format("Unable to read file {0}", fileName), exc, LoggerLevel.ERROR);
                return false;
            }
        }

        #endregion

        #region Private methods
        
        /// <summary>
        /// Decides whether a separator goes before currentChar, using one character of lookbehind
        /// and two of lookahead.
        /// </summary>
        private static bool WordShouldBeBroken(char currentChar, char previousChar, char charPlusOne, char charPlusTwo)
        {
            // Pattern match : OneTwo or OneTWo
            bool uppercase = (char.IsUpper(currentChar) || char.IsDigit(currentChar)) && !char.IsWhiteSpace(previousChar);

            // Pattern match : 123
            bool isDigit = char.IsDigit(currentChar) && char.IsDigit(previousChar);

            // Pattern match : One2three
            bool isNumber = char.IsDigit(previousChar) && char.IsLetter(currentChar);

            // Pattern match : TWOWords
            bool isWord = false;
            if (char.IsUpper(currentChar))
            {
                // Inside a run of capitals, a capital starts a new word only when the next
                // character is lowercase: in "TWOWords" the 'W' before "ords" breaks, while 'W'
                // and 'O' in "TWO" do not. charPlusTwo does not take part in the decision.
                isWord = char.IsUpper(previousChar) && (char.IsUpper(charPlusOne) || char.IsWhiteSpace(charPlusOne) || char.IsDigit(charPlusOne) || char.IsPunctuation(charPlusOne));
            }

            // A capital or digit breaks unless it continues a digit run or a run of capitals; a
            // letter after a digit always breaks. "123" stays whole because isDigit suppresses the
            // break on each digit.
            if ((uppercase && !isDigit && !isWord) ||
                isNumber)
            {
                return true;
            }

            return false;
        }

        #endregion
        #region UniqueAbbreviationCount

        /// <summary>
        /// Holds one counter per word of the name plus two suffix counters; each
        /// GetNextAbbreviation call changes this state, so candidates come out in a fixed sequence.
        /// </summary>
        private class UniqueAbbreviationCounts
        {
            /// <summary>
            /// One entry per non-empty word of the name, in order; each entry records how many
            /// leading letters of that word are shown.
            /// </summary>
            private List<UniqueAbbreviationCounts.AbbreviationWord> list;
            private int maxLength;
            private string name;
            /// <summary>
            /// Counts calls made after every word was fully shown; its value is appended as a
            /// numeric suffix, such as "TotalCost1".
            /// </summary>
            private int overflowCount;
            /// <summary>
            /// Counts candidates that were cut to maxLength; each cut candidate ends with this
            /// count, so successive cuts differ.
            /// </summary>
            private int underflowCount;

            internal UniqueAbbreviationCounts(string name, int maxLength)
            {
                this.name = name;
                this.maxLength = maxLength;
                this.list = new List<UniqueAbbreviationCounts.AbbreviationWord>();
                // Splitting on space and tab and skipping empty pieces means "Total  Cost" with
                // two spaces still gives two words.
                string[] splits = name.Split(new char[] { ' ', '\t' });
                foreach (string str in splits)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        this.list.Add(new UniqueAbbreviationCounts.AbbreviationWord(str.Trim()));
                    }
                }
                this.overflowCount = 0;
                this.underflowCount = 0;
            }

            /// <summary>
            /// Lengthens the first word that is not yet complete by one letter, then builds the
            /// candidate from every word's visible prefix.
            /// </summary>
            internal string GetNextAbbreviation()
            {
                bool flag = false;
                using (List<UniqueAbbreviationCounts.AbbreviationWord>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        UniqueAbbreviationCounts.AbbreviationWord word = enumerator.Current;
                        // Only the first incomplete word grows per call, so later words stay at
                        // one letter until earlier ones are complete.
                        if (word.Index < word.Word.Length)
                        {
                            word.Index += 1;
                            flag = true;
                            break;
                        }
                    }
                }
                // When every word is already complete, the overflow suffix grows instead:
                // "TotalCost" is followed by "TotalCost1" and "TotalCost2".
                if (!flag)
                {
                    this.overflowCount++;
                }
                StringBuilder builder = new StringBuilder();
                using (List<UniqueAbbreviationCounts.AbbreviationWord>.Enumerator enumerator2 = list.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        UniqueAbbreviationCounts.AbbreviationWord word2 = enumerator2.Current;
                        builder.Append(word2.GetText());
                    }
                }
                // The overflow suffix is added before the length check, so the cut below also
                // keeps a suffixed result within maxLength.
                if (overflowCount > 0)
                {
                    builder.Append(overflowCount);
                }
                // With maxLength 3, "TotC" becomes "To1" and the next candidate, "TotaC", becomes
                // "To2": the text is cut to leave room for the digits of underflowCount, which are
                // then appended.
                if (builder.Length > maxLength)
                {
                    underflowCount++;
                    string str = builder.ToString();
                    str = str.Remove(maxLength - underflowCount.ToString().Length);
                    return (str + underflowCount);
                }
                return builder.ToString();
            }

            /// <summary>
            /// Tracks one word and the length of its visible prefix.
            /// </summary>
            [System.Diagnostics.DebuggerDisplay("{Word} - {Index}")]
            private class AbbreviationWord
            {
                internal AbbreviationWord(string word)
                {
                    this.Word = word;
                    this.Index = 0;
                }

                internal int Index
                {
                    get;
                    set;
                }

                internal string Word
                {
                    get;
                    set;
                }

                /// <summary>
                /// Returns the first Index letters of Word. An Index of 0 is raised to 1 as a side
                /// effect, so every word shows at least its first letter even before
                /// GetNextAbbreviation advances it.
                /// </summary>
                internal string GetText()
                {
                    if (Index == 0)
                    {
                        Index++;
                    }
                    if (string.IsNullOrEmpty(Word))
                    {
                        return string.Empty;
                    }
                    return Word.Substring(0, Index);
                }
            }
        }

        #endregion
    }
}
