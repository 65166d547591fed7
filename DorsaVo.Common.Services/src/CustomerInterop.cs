/*
 * Fetches a per-product XML script from the customer interop web site and runs its statements in
 * order, each of which opens a URL, starts an email, or downloads a file and runs it.
 * Execute(type) downloads the file and hands the text to the private Execute(xml). That method
 * parses the document and asks GetScriptNode to pick the best-matching InteropScript block for
 * this version and operating system. ExecuteScript then walks statement1..statementN and sends
 * each one to ExecuteStatement. Every helper reports failure by returning false and setting
 * LastErrorMessage, so the first failing step stops the run and its message is the one that
 * survives.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public class CustomerInterop
	{
		/// <summary>
		/// Compared as the string "0" against each InteropScript's version attribute in
		/// GetScriptNode.
		/// </summary>
		private const int version = 0;

		private readonly ILogger logger;
		private readonly IProductInformation productInformation;


		public CustomerInterop(IProductInformation productInformation, ILogger logger)
		{
			LastErrorMessage = string.Empty;

			this.logger = logger;
			this.productInformation = productInformation;
		}

		/// <summary>
		/// Inner steps overwrite this, while Execute(type) appends to it, so after a failure it
		/// holds the specific cause followed by the generic launch message.
		/// </summary>
		public string LastErrorMessage { get; set; }


		public bool Execute(CustomerInteropType type)
		{
			bool successful;

			string scriptFile, scriptFileName;
			// The script URL is the site root plus the lowercased enum name, so a member named
			// Support gives "{site}/support.xml".
			string scriptFileUri = string.Format(@"{0}/{1}.xml", productInformation.CustomerInteropWebSite, type.ToString().ToLower());
			successful = HttpHelper.GetFile(scriptFileUri, out scriptFile, out scriptFileName);
			if (successful) {
				successful = Execute(scriptFile);
			}
			if (!successful) {
				LastErrorMessage += string.Format("Problem finding/launching latest interop file for {0}.", type.ToString());
				successful = false;
			}

			return successful;
		}

		private bool AttributeIsNullOrEmpty(XmlAttribute attribute, string name)
		{
			bool result = false;

			if (attribute == null) {
				result = true;
				LastErrorMessage = string.Format("The attribute '{0}' was null.", name);
			}
			else if (string.IsNullOrEmpty(attribute.Value)) {
				result = true;
				LastErrorMessage = string.Format("The attribute '{0}' was empty.", name);
			}

			return result;
		}

		private bool Execute(string xml)
		{
			bool successful = true;

			var xmlDoc = new XmlDocument();
			// With no resolver, external DTDs and entities in the downloaded XML are not fetched
			// while loading.
			xmlDoc.XmlResolver = null;
			try {
				xmlDoc.LoadXml(xml);
			}
			catch (Exception exception) {
				logger.LogException(exception.Message, exception);
				LastErrorMessage = string.Format("Problem loading the XML contents of the getlatest customer interop schema file;\r\nsee {0} for more details on this error.", ExceptionHelper.GetText(exception));
				return false;
			}

			var scriptNode = GetScriptNode(xmlDoc);
			if (scriptNode == null) {
				// LastErrorMessage should already be set
				successful = false;
			}
			else {
				successful = ExecuteScript(scriptNode);
			}

			if (!successful) {
				// The exception is only built so the logger records the failure; it is not thrown.
				var exception = new InvalidOperationException(LastErrorMessage);
				logger.LogException(exception.Message, exception);
				return false;
			}

			return successful;
		}

		private bool ExecuteScript(XmlNode scriptNode)
		{
			GuardAgainst.ArgumentIsNull(scriptNode, "scriptNode");

			bool successful = true;

			// A non-positive total makes the loop run zero times, and the script then counts as
			// successful.
			int count = GetScriptStatmentCount(scriptNode);
			for (int i = 1; i <= count; i++) {
				// Statements are looked up by name as children statement1, statement2, … up to
				// total, so a missing number stops the run at that point.
				var statementNode = scriptNode.SelectSingleNode(string.Format("statement{0}", i));
				if (statementNode == null) {
					LastErrorMessage = string.Format("The script statement node '{0}' was empty.", i);
					successful = false;
					break;
				}

				successful = ExecuteStatement(statementNode);
				if (!successful) {
					break;
				}
			}

			return successful;
		}

		private bool ExecuteStatement(XmlNode statement)
		{
			GuardAgainst.ArgumentIsNull(statement, "statement");

			var attribute = statement.Attributes["type"];
			bool successful = !AttributeIsNullOrEmpty(attribute, "type");
			if (successful) {
				// The type is matched without regard to case, so "url", "Url" and "URL" all launch
				// a URL.
				switch (attribute.Value.ToUpper()) {
					case "URL":
						successful = LaunchUrl(statement);
						break;
					case "EMAIL":
						successful = LaunchEmail(statement);
						break;
					case "HTTPGETFILE-LAUNCH":
						successful = HttpGetFileAndLaunch(statement);
						break;
					default:
						successful = false;
						LastErrorMessage = string.Format("Unknown script statement type: '{0}'", attribute.Value);
						break;
				}
			}

			return successful;
		}

		private string ExpandVariable(string value, string variableName, string variableValue)
		{
			value = value.Replace(variableName, variableValue);

			return value;
		}

		private string ExpandVariables(string value)
		{
			return ExpandVariables(value, string.Empty);
		}

		/// <summary>
		/// Tokens are replaced by exact, case-sensitive text, and (NEWLINE) becomes newLineValue,
		/// which is empty for attributes. For example, "Report (TYPE)(NEWLINE)" becomes "Report
		/// WIN".
		/// </summary>
		private string ExpandVariables(string value, string newLineValue)
		{
			string newValue = value;
			newValue = ExpandVariable(newValue, "(VERSION)", productInformation.NameAscii);
			newValue = ExpandVariable(newValue, "(BUILD)", string.Format("{0} (build '{1}')", productInformation.ProductVersionDisplay, productInformation.ProductVersionFull));
			newValue = ExpandVariable(newValue, "(WINVERSION)", Environment.OSVersion.VersionString);
			newValue = ExpandVariable(newValue, "(TYPE)", "WIN");
			newValue = ExpandVariable(newValue, "(ABBREVIATION)", productInformation.NameAbbreviation);
			newValue = ExpandVariable(newValue, "(NEWLINE)", newLineValue);

			return newValue;
		}

		private bool GetAttributeValue(XmlNode node, string name, out string value)
		{
			bool successful = true;

			var attribute = node.Attributes[name];
			// The emptiness check runs on the raw attribute, before token expansion, so an
			// expanded value can still end up empty.
			successful = !AttributeIsNullOrEmpty(attribute, name);
			if (successful) {
				value = ExpandVariables(attribute.Value);
			}
			else {
				value = string.Empty;
			}

			return successful;
		}

		private XmlNode GetScriptNode(XmlNode rootNode)
		{
			// Candidates are tried from most to least specific: this version and this OS, any
			// version and this OS, this version and any OS, any of both, and finally the first
			// InteropScript in the document whatever its attributes.
			XmlNode scriptNode = GetVersionNode(rootNode, version.ToString(), OperatingSystemHelper.DisplayName());
			if (scriptNode == null) {
				// check for InteropScript with the operating system
				scriptNode = GetVersionNode(rootNode, ConstantValues.Any_Version, OperatingSystemHelper.DisplayName());
			}
			if (scriptNode == null) {
				// no OperatingSystem for this node
				scriptNode = GetVersionNode(rootNode, version.ToString(), ConstantValues.Any_OperatingSystem);
			}
			if (scriptNode == null) {
				// check for InteropScript for ANY operating system & version
				scriptNode = GetVersionNode(rootNode, ConstantValues.Any_Version, ConstantValues.Any_OperatingSystem);
			}
			if (scriptNode == null) {
				// finally, check for InteropScript with no extra attributes
				scriptNode = rootNode.SelectSingleNode("//InteropScript");
			}

			if (scriptNode == null) {
				LastErrorMessage = "Could not find a matching xml-script for this product.";
				return null;
			}

			// The match is the InteropScript wrapper, while the statements live in its Script
			// child, which is what is returned.
			var innerNode = scriptNode.SelectSingleNode("Script");
			if (innerNode == null) {
				LastErrorMessage = "Could not find a matching &lt;Script&gt; node within one of the &lt;InteropScript&gt; nodes.";
			}

			return innerNode;
		}

		private int GetScriptStatmentCount(XmlNode scriptNode)
		{
			var attribute = scriptNode.Attributes["total"];
			if (attribute == null) {
				// With no total attribute, the script is treated as having a single statement1.
				return 1;
			}

			try {
				string attributeValue = attribute.Value;
				// A non-numeric total is logged and rethrown, so it escapes Execute as an
				// exception rather than a false result. An out-of-range value raises
				// OverflowException, which is not caught here.
				return Convert.ToInt32(attributeValue);
			}
			catch (FormatException exception) {
				logger.LogException(exception.Message, exception);
				throw;
			}
		}

		private XmlNode GetVersionNode(XmlNode rootNode, string version, string operatingSystem)
		{
			const string xpath = "//InteropScript[@version='{0}' and @operatingsystem='{1}']";
			return rootNode.SelectSingleNode(string.Format(xpath, version, operatingSystem));
		}

		private bool HttpGetFileAndLaunch(XmlNode statement)
		{
			string protocol = string.Empty, filename = string.Empty;

			bool successful = GetAttributeValue(statement, "protocol", out protocol) && GetAttributeValue(statement, "file", out filename);
			// The download lands in AppData\customerinterop\ under the name given by the file
			// attribute, which may include subfolders.
			string path = Interface.PathHelper.CombinePaths(false, productInformation.Path(Environment.SpecialFolder.ApplicationData), @"customerinterop\", filename);
			// A file value such as "..\x.exe" resolves outside the customerinterop folder and is
			// refused before anything is downloaded.
			if (!IsInsideFolder(Path.Combine(productInformation.Path(Environment.SpecialFolder.ApplicationData), "customerinterop"), path)) {
				LastErrorMessage = string.Format("The file '{0}' is not located within the customer interop folder.", filename);
				return false;
			}

			string scriptFileName;
			var localFile = path;
			SystemIOHelper.CreateDirectory(Path.GetDirectoryName(localFile));
			var remoteFile = HttpHelper.CombinePaths(false, protocol, filename);
			Stream scriptFile;
			if (HttpHelper.GetFile(remoteFile, out scriptFile, out scriptFileName)) {
				using (FileStream fsocOutputStream = new FileStream(localFile, FileMode.Create)) {
					StreamHelper.CopyStream(scriptFile, fsocOutputStream);
					// The stream is closed before the process starts, so the launched file is
					// fully written and no longer held open by this writer.
					fsocOutputStream.Close();
					successful = ProcessHelper.StartAndWaitForExit(localFile, CreationFactory.Factory.GetInterfacedInstance<ILocalization>());
				}
			}
			else {
				successful = false;
			}

			return successful;
		}

		private static bool IsInsideFolder(string folder, string path)
		{
			// The trailing separator keeps a sibling such as "customerinterop2" from matching the
			// prefix. The length check rejects a path equal to the folder itself, as happens when
			// the file value is empty.
			string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path);
			return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase) && fullPath.Length > fullFolder.Length;
		}

		private bool LaunchEmail(XmlNode statement)
		{
			string mailto = string.Empty, subject = string.Empty;

			bool successful = GetAttributeValue(statement, "to", out mailto) && GetAttributeValue(statement, "subject", out subject);
			if (successful) {
				// The body is the statement's inner text with (NEWLINE) turned into real line
				// breaks. Success reflects only whether the to and subject attributes were
				// present.
				MailToHelper.SendMessage(mailto, subject, ExpandVariables(statement.InnerText, Environment.NewLine));
			}

			return successful;
		}

		private bool LaunchUrl(XmlNode statement)
		{
			GuardAgainst.ArgumentIsNull(statement, "statement");

			string destination;
			// The extra check catches a destination that was non-empty in the XML but expanded to
			// nothing, for example "(NEWLINE)".
			bool successful = GetAttributeValue(statement, "destination", out destination) && !string.IsNullOrEmpty(destination);
			if (successful) {
				successful = HttpHelper.LaunchUri(destination);
			}

			return successful;
		}
	}
}
