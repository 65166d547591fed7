/*
 * Rebuilds a LoginUserItem from XML by reading four nodes under the root element: alias, login
 * name, password and the save-password flag. Any failure is logged and gives null rather than a
 * partly filled item.
 */
namespace DorsaVo.Common.Ux
{
	using System;
	using System.Xml;

	using A;

	using DorsaVo.Common.Interface;
	using DorsaVo.Common.Services;
	using DorsaVo.Common.Tools;

			public class LoginUserItemConverter : JsonTypeConverter<LoginUserItem>
			{
			    public LoginUserItemConverter()
			    {
			    }
			
			    protected override object ConvertFromXml(string xml)
			    {
			        LoginUserItem item = new LoginUserItem();
			        XmlDocument doc = new XmlDocument();
			        try
			        {
			            doc.LoadXml(xml);
			            XmlElement root = doc.DocumentElement;
			            // A missing node makes SelectSingleNode return null, so reading InnerText
			            // throws and the catch below handles it.
			            item.DatabaseLoginAliasName = root.SelectSingleNode(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3383)).InnerText;
			            item.LoginName = root.SelectSingleNode(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3428)).InnerText;
			            item.Password = root.SelectSingleNode(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(737)).InnerText;
			            // bool.Parse accepts only "true" or "false", case-insensitively and with
			            // surrounding whitespace ignored; any other text throws.
			            item.SavePassword = bool.Parse(root.SelectSingleNode(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3447)).InnerText);
			            return item;
			        }
			        catch (Exception exception)
			        {
			            // This logs at Error level, and callers must handle the null result.
			            EventBroker.LogException(string.Format(A.c4625029b786567755dff4a8a26ca653e.cce7f38e71585f57f4ee1cbc7e81cd923(3472), "[content withheld]"), exception, LoggerLevel.Error);
			            return null;
			        }
			    }
		}
}
