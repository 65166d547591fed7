// Stands in for the missing PhoneNumberHelper: checks the format of a phone number.
using System.Linq;
using System.Text.RegularExpressions;

namespace DorsaVo.Common.Ux
{
    public static class PhoneNumberHelper
    {
        private const int MinimumDigits = 7;
        private const int MaximumDigits = 15;

        // An optional leading +, then digits with spaces, dots, dashes or parentheses between
        // them, then an optional extension ("x 12", "ext. 12").
        private static readonly Regex format = new Regex(@"^\+?[0-9().\-\s]+((x|ext\.?)\s*[0-9]+)?$", RegexOptions.IgnoreCase);

        /// <summary>
        /// True when the text is a phone number of 7 to 15 digits (not counting an extension).
        /// </summary>
        public static bool ValidFormat(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber))
                return false;
            string trimmed = phoneNumber.Trim();
            if (!format.IsMatch(trimmed))
                return false;
            string number = Regex.Split(trimmed, @"x|ext", RegexOptions.IgnoreCase)[0];
            int digits = number.Count(char.IsDigit);
            return digits >= MinimumDigits && digits <= MaximumDigits;
        }
    }
}
