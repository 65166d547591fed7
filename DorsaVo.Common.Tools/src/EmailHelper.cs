using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace DorsaVo.Common.Tools
{
  /// <summary>
  /// <para>Purpose: Emails helper.</para>
  /// <para>Notes:   .</para>
  /// </summary>
  public static class EmailHelper
  {
    /// <summary>
    /// Checks for the well-formedness of any email address.
    /// </summary>
    /// <param name="semicolonDelimitedEmailAddresses">Delimited email addresses.</param>
    /// <param name="firstInvalidEmailAddress">First invalid email address from a list of email addresses.</param>
    /// <returns><c>true</c> if well-formed, else <c>false</c>.</returns>
    public static bool AreEmailAddressesWellFormed(string semicolonDelimitedEmailAddresses, out string firstInvalidEmailAddress)
    {
      // Passes false, so the TLD set given here is never consulted; only the two-letter ending
      // rule applies.
      return AreEmailAddressesWellFormed(semicolonDelimitedEmailAddresses, false, TopLevelDomains.All, out firstInvalidEmailAddress);
    }

    /// <summary>
    /// Checks for the well-formedness of any email address
    /// by ensuring there are only common TLDs being used.
    /// </summary>
    /// <param name="semicolonDelimitedEmailAddresses">Delimited email addresses.</param>
    /// <param name="checkCommonTopLevelDomains">Specifies if top level domain checking is to be done.</param>
    /// <param name="firstInvalidEmailAddress">First invalid email address from a list of email addresses.</param>
    /// <returns><c>true</c> if well-formed, else <c>false</c>.</returns>
    public static bool AreEmailAddressesWellFormed(string semicolonDelimitedEmailAddresses, bool checkCommonTopLevelDomains, out string firstInvalidEmailAddress)
    {
      return AreEmailAddressesWellFormed(semicolonDelimitedEmailAddresses, checkCommonTopLevelDomains, TopLevelDomains.All, out firstInvalidEmailAddress);
    }

    /// <summary>
    /// Checks for the well-formedness of any email address
    /// by ensuring there are only common TLDs being used based
    /// on various top level domains.
    /// </summary>
    /// <param name="semicolonDelimitedEmailAddresses">Delimited email addresses.</param>
    /// <param name="checkCommonTopLevelDomains">Specifies if top level domain checking is to be done.</param>
    /// <param name="domains">Top level domains to use for comparison</param>
    /// <param name="firstInvalidEmailAddress">First invalid email address from a list of email addresses.</param>
    /// <returns><c>true</c> if well-formed, else <c>false</c>.</returns>
    public static bool AreEmailAddressesWellFormed(string semicolonDelimitedEmailAddresses, bool checkCommonTopLevelDomains,
                                                   TopLevelDomains domains, out string firstInvalidEmailAddress)
    {
      bool areAddressesWellFormed = true;

      firstInvalidEmailAddress = string.Empty;

      string[] addresses = semicolonDelimitedEmailAddresses.Split(new char[] { ';' });

      // Stops at the first failing entry, so later entries are never checked and only one bad
      // address is reported.
      foreach (string address in addresses)
      {
        if (IsEmailAddressWellFormed(address, checkCommonTopLevelDomains, domains))
        {
          continue;
        }

        areAddressesWellFormed = false;
        firstInvalidEmailAddress = address;
        break;
      }

      return areAddressesWellFormed;
    }

    /// <summary>
    /// Gets a concatenation of all top level domains.
    /// </summary>
    /// <param name="domains">Top level domains to use for comparison</param>
    /// <returns>A concatenation of top level domains.</returns>
    public static string GetTopLevelInternetDomains(TopLevelDomains domains)
    {
      string tld = string.Empty;

      switch (domains)
      {
        case TopLevelDomains.Generic:
          tld = @"com|edu|net|org|info|biz";

          break;

        case TopLevelDomains.Sponsored:
          tld = @"aero|asia|cat|coop|museum|tel";

          break;

        case TopLevelDomains.All:
          // Composed from the two lists above so the alternation stays in step with them; adding a
          // new enum value needs a case here or the default throws.
          tld = string.Format("{0}|{1}", GetTopLevelInternetDomains(TopLevelDomains.Generic),
                              GetTopLevelInternetDomains(TopLevelDomains.Sponsored));

          break;

        default:
          throw new InvalidOperationException(string.Format("Unknown Top Level Domain: {0}", domains.ToString()));
      }

      return tld;
    }

    /// <summary>
    /// Checks for the well-formedness of an email address.
    /// </summary>
    /// <param name="emailAddress">Email address to check.</param>
    /// <returns><c>true</c> if well-formed, else <c>false</c>.</returns>
    public static bool IsEmailAddressWellFormed(string emailAddress)
    {
      return IsEmailAddressWellFormed(emailAddress, false, TopLevelDomains.All);
    }

    /// <summary>
    /// Checks for the well-formedness of an email address
    /// by ensuring there are only common TLDs being used.
    /// </summary>
    /// <param name="emailAddress">Email address to check.</param>
    /// <param name="checkCommonTopLevelDomains">Specifies if top level domain checking is to be done.</param>
    /// <returns><c>true</c> if well-formed, else <c>false</c>.</returns>
    public static bool IsEmailAddressWellFormed(string emailAddress, bool checkCommonTopLevelDomains)
    {
      return IsEmailAddressWellFormed(emailAddress, checkCommonTopLevelDomains, TopLevelDomains.All);
    }

    /// <summary>
    /// Checks for the well-formedness of an email address
    /// by ensuring there are only common TLDs being used based
    /// on various top level domains.
    /// </summary>
    /// <param name="emailAddress">Email address to check.</param>
    /// <param name="checkCommonTopLevelDomains">Specifies if top level domain checking is to be done.</param>
    /// <param name="domains">Top level domains to use for comparison</param>
    /// <returns><c>true</c> if well-formed, else <c>false</c>.</returns>
    public static bool IsEmailAddressWellFormed(string emailAddress, bool checkCommonTopLevelDomains, TopLevelDomains domains)
    {
      GuardAgainst.ArgumentIsNull(emailAddress, "emailAddress");

      // Following RFC3696 & RFC822
      string pattern = @"^(?!-)(?!\.)(?!.*\.\.)[a-z0-9-._]{1,}[\w]@(?!-)[a-z0-9-]{1,}[a-z0-9\.]+[\w]";

      if (checkCommonTopLevelDomains)
      {
        pattern = pattern + string.Format(@"\.(?!\.)({0}){{1}}$", GetTopLevelInternetDomains(domains));
      }
      else
      {
        pattern = string.Format(@"{0}\.[a-z]{{1}}[a-z]{{1,}}$", pattern);
      }

      // IgnoreCase lets the lower-case classes accept upper-case input. IgnorePatternWhitespace
      // would drop any literal space added to the pattern.
      Regex regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);

      // Only the address is trimmed; surrounding spaces are allowed, but inner spaces fail.
      return regex.Match(emailAddress.Trim()).Success;
    }
  }
}
