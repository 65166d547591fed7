/*
 * Turns an XML fragment into a DatabaseAliasInstance for the JSON type converter. Each field is
 * read from a child element of the root, with a default when that element is absent, and
 * SetAuthentication decodes the login settings and decrypts the stored password. Any failure along
 * the way, from malformed XML to an unparsable value or a failed decryption, is logged as a
 * warning together with the input, and the method returns null instead of an instance.
 */
using System;
using System.Xml;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    public class DatabaseAliasConverter : JsonTypeConverter<DatabaseAliasInstance>
    {
        protected override object ConvertFromXml(string xml)
        {
            DatabaseAliasInstance databaseAliasInstance = new DatabaseAliasInstance();

            XmlDocument document = new XmlDocument();

            try
            {
                document.LoadXml(xml);

                XmlElement rootElement = document.DocumentElement;

                databaseAliasInstance.AliasName = GetInnerText(rootElement, "AliasName", string.Empty);

                databaseAliasInstance.SqlAuthenticationUserName = GetInnerText(rootElement, "SqlAuthenticationUserName", string.Empty);

                // Called after the user name is read, it reads that element again itself and
                // passes it to the instance together with the login mode, password and read-only
                // flag.
                SetAuthentication(rootElement, databaseAliasInstance);

                databaseAliasInstance.ServerName = GetInnerText(rootElement, "ServerName", string.Empty);
                // A missing DatabaseType falls back to the MsSql name, so an alias without that
                // element is treated as MsSql.
                string databaseType = GetInnerText(rootElement, "DatabaseType", DatabaseServerEnumeration.MsSql.ToString());
                databaseAliasInstance.DatabaseType = EnumHelper.Parse<DatabaseServerEnumeration>(databaseType, true);
                databaseAliasInstance.DatabaseName = GetInnerText(rootElement, "DatabaseName", string.Empty);

                databaseAliasInstance.DatabaseFile = GetInnerText(rootElement, "DatabaseFile", string.Empty);

                return databaseAliasInstance;
            }
            catch (Exception exception)
            {
                EventBroker.LogException(string.Format("Conversion of DatabaseAlias failed:{0}", xml), exception, LoggerLevel.Warn);
                return null;
            }
        }

        /// <summary>
        /// SelectSingleNode with a bare name takes the first direct child element of that name. An
        /// element that is present but empty gives an empty string, not the default.
        /// </summary>
        private string GetInnerText(XmlElement rootElement, string elementName, string defaultValue)
        {
            XmlNode element = rootElement.SelectSingleNode(elementName);

            if (element != null)
                return element.InnerText;

            return defaultValue;
        }

        private void SetAuthentication(XmlElement rootElement, DatabaseAliasInstance instance)
        {
            const string keyName = "<ENCRYPTION_KEY_NAME>";

            string sqlAuthenticationUserName = GetInnerText(rootElement, "SqlAuthenticationUserName", string.Empty);

            string encyrptedPassword = GetInnerText(rootElement, "EncryptedSqlAuthenticationPassword", string.Empty);

            string loginAuthenticationValue = GetInnerText(rootElement, "LoginAuthentication", LoginAuthentication.SqlAuthentication.ToString());
            LoginAuthentication loginAuthentication = EnumHelper.Parse<LoginAuthentication>(loginAuthenticationValue, true);

            // Boolean.Parse accepts only true or false, in any letter case, so a value such as yes
            // throws and the whole conversion returns null.
            string isReadOnlyValue = GetInnerText(rootElement, "IsReadOnly", false.ToString());
            bool isReadOnly = Boolean.Parse(isReadOnlyValue);

            // The stored password is decrypted when present; otherwise authentication is applied
            // with an empty password.
            if (!string.IsNullOrEmpty(encyrptedPassword))
            {
                string plainTextPassword = CryptographyHelper.DecryptViaMachineCredentials(keyName, encyrptedPassword, CryptographyStringEncode.ToBase64);

                instance.SetAuthentication(loginAuthentication, sqlAuthenticationUserName, plainTextPassword, isReadOnly);
            }
            else
            {
                instance.SetAuthentication(loginAuthentication, sqlAuthenticationUserName, string.Empty, isReadOnly);
            }
        }
    }
}
