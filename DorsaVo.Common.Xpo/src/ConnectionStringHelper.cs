/*
 * Reads, tests, removes and replaces name=value parameters in connection strings, and maps the XPO
 * provider-type parameter to a DatabaseServerEnumeration. Lookups scan the string with one regex,
 * while removal goes through XPO's ConnectionStringParser. SetParameterValue removes the old pair
 * and appends the new one, so a replaced parameter moves to the end of the string.
 * GetDisplayableConnectionString combines these steps to replace a password value with stars.
 */
using System;
using System.Text.RegularExpressions;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Xpo
{
    public static class ConnectionStringHelper
    {
        #region Parameters
        private const string paramRegexGroupName = "Param";
        private const string valueRegexGroupName = "Value";
        /// <summary>
        /// Each match is a run of characters other than '=' and ';' on each side of one '=', so
        /// "A=1;B=2" yields (A,1) and (B,2); whitespace is kept in the groups, so in "A=1; B=2" the
        /// second name is " B".
        /// </summary>
        private const string connecctionStringParamsRegexPattern = @"(?<" + paramRegexGroupName + ">[^=;]*)=(?<" + valueRegexGroupName + ">[^=;]*)";
        private const string XpoProviderTypeName = DataStoreBase.XpoProviderTypeParameterName;
        private const string PasswordPropertyName = "Password";
        private const string XpoPasswordPropertyName = "pwd";
        private const string HiddenStarredValue = "********";
        private const string AccessProvierType = AccessConnectionProvider.XpoProviderTypeString;
        private const string AsaProvierType = AsaConnectionProvider.XpoProviderTypeString;
        private const string MssqlProvierType = MSSqlConnectionProvider.XpoProviderTypeString;
        #endregion

        #region IConnectionString Related
        /// <summary>
        /// Gets a parameter from the supplied connection string.  Differs from the XPO methodology in that the returned value can be retrieved case insensitive.
        /// </summary>
        /// <param name="connectionString">The core connection string that all other parameters are appended to eg. uri=file://Some/File/Path.</param>
        /// <param name="parameterName">The parameter name we are trying to retrieve from the connection string.  Case insentive.</param>
        /// <returns>The parameter value.</returns>
        public static string GetParameterValue(string connectionString, string parameterName)
        {
            // A missing parameter and a parameter with an empty value both give String.Empty.
            string returnValue = String.Empty;

            Regex regex = new Regex(connecctionStringParamsRegexPattern);
            MatchCollection matchCollection = regex.Matches(connectionString);
            foreach (Match match in matchCollection)
            {
                // The compare ignores case, and the loop does not break, so the last match wins:
                // "pwd=a;PWD=b" asked for "pwd" returns "b".
                if (String.Compare(match.Groups[paramRegexGroupName].Value, parameterName, true) == 0)
                {
                    returnValue = match.Groups[valueRegexGroupName].Value;
                }
            }

            return returnValue;
        }

        public static bool ContainsParameter(string connectionString, string parameterName)
        {
            bool returnValue = false;

            Regex regex = new Regex(connecctionStringParamsRegexPattern);
            MatchCollection matchCollection = regex.Matches(connectionString);
            foreach (Match match in matchCollection)
            {
                if (String.Compare(match.Groups[paramRegexGroupName].Value, parameterName, true) == 0)
                {
                    returnValue = true;
                    // One case-insensitive hit is enough, so the scan stops here.
                    break;
                }
            }

            return returnValue;
        }

        public static string RemoveParameter(string connectionString, string parameterName)
        {
            ConnectionStringParser parser = new ConnectionStringParser(connectionString);
            parser.RemovePartByName(parameterName);

            return parser.GetConnectionString();
        }

        public static string RemoveXpoProviderTypeParameter(string connectionString)
        {
            // The result is trimmed of surrounding whitespace after the provider-type pair is
            // removed.
            return RemoveParameter(connectionString, XpoProviderTypeName).Trim();
        }

        public static string GetXpoProviderTypeParameter(string connectionString)
        {
            return GetParameterValue(connectionString, XpoProviderTypeName);
        }

        public static string SetParameterValue(string connectionString, string parameterName, string newValue)
        {
            connectionString = RemoveParameter(connectionString, parameterName);
            // This adds the separator before the appended pair, so "Data Source=x" with Password
            // becomes "Data Source=x;Password=...". If removal left an empty string, the result
            // starts with ";".
            if (!connectionString.EndsWith(";"))
                connectionString += ";";

            return String.Format("{0}{1}={2}", connectionString, parameterName, newValue);
        }

        public static string GetDisplayableConnectionString(string connectionString)
        {
            // Password is checked first, so when both Password and pwd are present only Password
            // is masked. The masked pair is appended at the end by SetParameterValue.
            if (ContainsParameter(connectionString, PasswordPropertyName))
                return SetParameterValue(RemoveParameterIgnoreCase(connectionString, PasswordPropertyName), PasswordPropertyName, HiddenStarredValue);

            if (ContainsParameter(connectionString, XpoPasswordPropertyName))
                return SetParameterValue(RemoveParameterIgnoreCase(connectionString, XpoPasswordPropertyName), XpoPasswordPropertyName, HiddenStarredValue);

            return connectionString;
        }

        private static string RemoveParameterIgnoreCase(string connectionString, string parameterName)
        {
            Regex regex = new Regex(connecctionStringParamsRegexPattern);
            // The matches are taken from the string as it was before the loop, so reassigning
            // connectionString inside the loop does not change what is iterated.
            foreach (Match match in regex.Matches(connectionString))
            {
                string name = match.Groups[paramRegexGroupName].Value;
                // The name is passed to RemoveParameter as spelled in the string, so "PASSWORD" is
                // removed by its actual spelling even when "Password" was asked for.
                if (String.Compare(name, parameterName, true) == 0)
                    connectionString = RemoveParameter(connectionString, name);
            }

            return connectionString;
        }

        /// <summary>
        /// Gets the name of the database server as a string representation of the enumeration.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns></returns>
        public static string DatabaseServerName(string connectionString)
        {
            return DatabaseServerEnumerationHelper.DisplayName(GetDatabaseServer(connectionString));
        }

        public static DatabaseServerEnumeration GetDatabaseServer(string connectionString)
        {
            string xpoProviderType = GetXpoProviderTypeParameter(connectionString);

            // A missing provider type compares as an empty string, so it matches none of the three
            // provider strings and falls through to Unknown.
            if (String.Compare(xpoProviderType, AccessProvierType, true) == 0)
                return DatabaseServerEnumeration.MSAccess;
            else if (String.Compare(xpoProviderType, AsaProvierType, true) == 0)
                return DatabaseServerEnumeration.ASA;
            else if(String.Compare(xpoProviderType, MssqlProvierType, true) == 0)
                return DatabaseServerEnumeration.MSSql;
                
            return DatabaseServerEnumeration.Unknown;
        }

        #endregion
    }
}
