using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

[assembly: AssemblyTitle("Brimeto.QuickLink.Messages.BackupAndRestore")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Brimeto Navigation Ltd.")]
[assembly: AssemblyProduct("Brimeto.QuickLink.Messages.BackupAndRestore")]
[assembly: AssemblyCopyright("Copyright @ Brimeto 2009")]
[assembly: AssemblyTrademark("Brimeto")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyFileVersion("2014.1.31.0")]
[assembly: AssemblyVersion("2014.1.31.0")]
namespace Brimeto.QuickLink.Messages.BackupAndRestore {
    /// <summary>
    /// Message group 151 identifies this family; the IDs 101 to 109 below are only distinct within
    /// it, so existing values must not change once clients use them.
    /// </summary>
    [AgentMessageIdsAttribute(151, "BackupAndRestore")]
    public class BackupAndRestoreMessageIds {

        public BackupAndRestoreMessageIds() {
        }

        /// <summary>
        /// Return Message ID used to Request Backup Information.  This returns
        /// all of the scheduled events in the system.
        /// </summary>
        public const Int32 GetBackupInformationID = 101;
        /// <summary>
        /// Return Message ID used to Set the Schedule for Backups on the server.
        /// The user can configure event details for each backup.
        /// </summary>
        public const Int32 SetScheduledBackupInformationID = 102;
        /// <summary>
        /// Return Message ID used to Execute Manual Backups. The user can configure the execution details,
        /// determine the destination folder, backup profiles and control the execution of backups using this request.
        /// </summary>
        public const Int32 ExecuteManualBackupID = 103;
        /// <summary>
        /// Return Message ID used to Request the backup logs.  
        /// </summary>
        public const Int32 GetListOfBackupLogsID = 104;
        /// <summary>
        /// Return Message ID used to Restore from backups.  
        /// </summary>
        public const Int32 RestoreFromBackupID = 105;
        /// <summary>
        /// Return Message ID used to log the Progress of the Backup to the Client.
        /// </summary>
        public const Int32 BackupProgressID = 106;
        /// <summary>
        /// Return Message ID used to Request Scheduled Backups from the Server. 
        /// </summary>
        public const Int32 GetListOfScheduledBackupInformationID = 107;
        /// <summary>
        /// Return Message ID used to Delete Backup Items.
        /// </summary>
        public const Int32 DeleteBackupItemsID = 108;
        /// <summary>
        /// Return Message ID used to Request the Progress of the Backup from the Server periodically.
        /// </summary>
        public const Int32 RequestBackupProgressID = 109;
    }
}
namespace Brimeto.QuickLink.Messages.BackupAndRestore {
    using System.Xml.Linq;

    public static class BackupConfigXmlHelper {
        /// <summary>
        /// A blank root gives the bare file name, which XDocument.Load resolves against the
        /// process's current directory.
        /// </summary>
        public static string ConfigFileName(string rootPathName) {
            if (string.IsNullOrWhiteSpace(rootPathName)) {
                return "QLBackupConfig.xml";
            }

            // The file name must match BackupConfigXmlFileName in BackupCoreHelper and the entry
            // name read from archives.
            string backupConfigFilename = PathHelper.CombinePaths(rootPathName, "QLBackupConfig.xml");
            return backupConfigFilename;
        }

        /// <summary>
        /// This method is used to Get Server/Client Type from XML Backup Config file.
        /// </summary>
        /// <param name="rootPathName">Backup folder path</param>
        /// <returns>BackupType</returns>
        public static BackupTypes GetBackupType(string rootPathName) {
            var configXml = XDocument.Load(ConfigFileName(rootPathName));
            // Elements is called on the document, not on Root, so this matches only when
            // QuickLinkLocations is itself the root element.
            var attributes = from a in configXml.Elements("QuickLinkLocations")
                             select new { a, type = a.Attribute("Type") } into sa
                             where sa.type != null
                             select sa.type.Value;
            var typeAttr = attributes.Select(e => e).FirstOrDefault();
            // A missing Type attribute leaves typeAttr null, and Convert.ToInt32(null) gives 0, so
            // the value for 0 is returned rather than an error; a non-numeric value throws
            // FormatException.
            var backupTypeFrmXmlFile = EnumHelper.FromInt<BackupTypes>(Convert.ToInt32(typeAttr));
            return backupTypeFrmXmlFile;
        }

        public static IEnumerable<string> GetListOfBackupPaths(string pathToXmlFile) {
            var configXml = XDocument.Load(ConfigFileName(pathToXmlFile));
            // The parent path stored in the file is always used as the root here, so relative
            // entries never resolve against the folder passed in.
            var listOfPaths = GetListOfPaths(configXml, GetParentPath(configXml));
            return listOfPaths;
        }

        /// <summary>
        /// Reads the contents of the QLBackup.config file and returns a list.
        /// The parameter "rootPathName" is not used if the paths in the QLBackup.config
        /// are absolute.  But if the paths are relative, this method uses the passed in
        /// rootPathName to combine with those relative paths.
        /// </summary>
        /// <param name="configXml">XML from the config file</param>
        /// <param name="rootPathName">Root path to combine with (in the config file there are absolute and relative item)</param>
        /// <returns>List of paths to backup</returns>
        public static IList<string> GetListOfPaths(XDocument configXml, string rootPathName) {
            // An empty root falls back to ParentPath from the same document, so relative entries
            // resolve against the folder recorded at backup time.
            if (string.IsNullOrWhiteSpace(rootPathName)) {
                rootPathName = GetParentPath(configXml);
            }
            // Throws NullReferenceException if QuickLinkLocationPaths is missing; an empty section
            // gives an empty list.
            var pathsInConfigFile = configXml.Root.Element("QuickLinkLocationPaths").Elements("QuickLinkLocationPath");
            var attributes = from a in pathsInConfigFile
                             select new { a, rowValue = a.Attribute("Path") } into sa
                             select new { sa.a, IsAbsolute = sa.rowValue != null ? Convert.ToBoolean(sa.rowValue.Value) : false } into sa
                             select new { path = sa.a.Value, IsAbsolute = sa.IsAbsolute };
            var returnList = new List<string>();
            foreach (var att in attributes) {
                if (att.IsAbsolute) {
                    returnList.Add(att.path);
                    continue;
                }
                // Entries are returned in document order, and duplicates are kept.
                returnList.Add(PathHelper.CombinePaths(rootPathName, att.path));
            }
            return returnList;
        }

        public static IList<string> GetListOfPaths(string rootPathName) {
            return GetListOfPaths(XDocument.Load(ConfigFileName(rootPathName)), rootPathName);
        }

        public static IList<string> GetListOfPathsFromZipFile(string zipfileName, string rootPathName) {
            var textContent = RestoreHelper.GetTextFileContentFromZipFile(zipfileName, "QLBackupConfig.xml");
            // Content that is not well-formed XML yields an empty list instead of throwing, so
            // callers cannot tell a bad archive from one with no paths.
            if (XmlHelper.IsValidXml(textContent)) {
                var doc = XDocument.Parse(textContent);
                return (GetListOfPaths(doc, rootPathName));
            }
            return new List<string>();
        }

        public static string GetParentPath(XDocument configXml) {
            // Throws NullReferenceException when ParentPath is missing; an empty element returns
            // an empty string.
            return configXml.Root.Element("ParentPath").Value;
        }

        /// <summary>
        /// Gets the parent path from the QLBackupConfig.xml file.
        /// </summary>
        public static string GetParentPath(string rootPathName, out string errorMessage) {
            errorMessage = string.Empty;
            // Any load or parse failure is reported through errorMessage with an empty result, so
            // callers must check errorMessage rather than rely on an exception.
            try {
                return GetParentPath(XDocument.Load(ConfigFileName(rootPathName)));
            } catch (Exception e) {
                errorMessage = string.Format("Unable to Load QuickLink BackupConfiguration. ({0})", ExceptionHelper.GetText(e));
                return string.Empty;
            }
        }


        /// <summary>
        /// This method is used to Get the Product from XML Backup Config file.
        /// </summary>
        /// <param name="rootPathName">Backup folder path</param>
        /// <returns>Product</returns>
        public static Product GetProduct(string rootPathName) {
            var configXml = XDocument.Load(ConfigFileName(rootPathName));
            // Like GetBackupType, this reads Product from the root element only, and a missing
            // attribute converts to 0.
            var roots = configXml.Elements("QuickLinkLocations");
            var roots1 = from a in roots
                         select new { a, type = a.Attribute("Product") };
            var roots2 = from a in roots1
                         where a.type != null
                         select a.type.Value;
            var typeAttr = roots2.Select(e => e).FirstOrDefault();
            var productTypeFrmXmlFile = EnumHelper.FromInt<Product>(Convert.ToInt32(typeAttr));
            return productTypeFrmXmlFile;
        }
        /// <summary>
        /// This method is used to Get version information from Backup Config XML file.
        /// </summary>
        /// <param name="rootPathName">Backup folder path</param>
        /// <returns>Version</returns>
        public static Version GetVersion(string rootPathName) {
            var configXml = XDocument.Load(ConfigFileName(rootPathName));
            var roots1 = configXml.Root.Elements("VersionInfo")
                              .Select(element => new { element, major = element.Attribute("Major") })
                              .Select(a => new { a, minor = a.element.Attribute("Minor") });
            // Both Major and Minor must be present; the first VersionInfo element that has both
            // wins. Major="2014" with Minor="1" gives version 2014.1.
            var roots2 = roots1.Where(a => a.a.major != null && a.minor != null)
                               .Select(a => string.Format("{0}.{1}", a.a.major.Value, a.minor.Value));

            var buildRevFromXmlFile = roots2.FirstOrDefault();
            // With no usable VersionInfo the result is 0.0, which sorts below any real version. A
            // non-numeric Major or Minor throws FormatException in the Version constructor.
            var quickLinkCurrentBuild = string.IsNullOrEmpty(buildRevFromXmlFile) ? new Version() : new Version(buildRevFromXmlFile);
            return quickLinkCurrentBuild;
        }
    }
}
namespace Brimeto.QuickLink.Messages.BackupAndRestore {
    public class BackupInactiveProgressItem {
        public BackupInactiveProgressItem() {
        }
        /// <summary>
        /// Empty is a public mutable static field whose properties can be set, so changes made
        /// through it are seen by every user of Empty.
        /// </summary>
        public static BackupInactiveProgressItem Empty = new BackupInactiveProgressItem {
            Product = Product.None,
            BackupName = string.Empty,
            OriginalSource = string.Empty,
            InitiatedBy = string.Empty,
            UniqueID = string.Empty,
            TimeCompleted = DateTime.MinValue
        };

        public Product Product {
            get;
            set;
        }
        public string BackupName {
            get;
            set;
        }

        public string OriginalSource {
            get;
            set;
        }

        public string InitiatedBy {
            get;
            set;
        }

        public string UniqueID {
            get;
            set;
        }

        public DateTime TimeCompleted {
            get;
            set;
        }
    }
}
namespace Brimeto.QuickLink.Messages.BackupAndRestore {
    using System;

    using DorsaVo.Common.Interface;
    using static DorsaVo.Common.Services.CreationFactory;
    using DorsaVo.Common.Tools;

    public class BackupCoreHelper {
        private const string backupStoreCategory = "Backup";
        private const string backupStoreDefaultDestinationPath = "DefaultDestinationPath";
        public const string BrimetoBackupDetailsJsonFileName = "BrimetoBackupDetails.json";
        public const string BackupConfigXmlFileName = "QLBackupConfig.xml";

        private static readonly string DefaultDestinationPath;

        /// <summary>
        /// The fallback is computed once per process under the all-users application data folder,
        /// so it is the same for every user on the machine.
        /// </summary>
        static BackupCoreHelper() {
            var commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            DefaultDestinationPath =
                PathHelper.CombinePaths(commonAppData, @"Brimeto Navigation Ltd\QuickLink Local Agent\QuickLinkBackup");
        }

        public static string GetDefaultDestinationPath() {
            var configStore = Factory.GetInterfacedInstance<IConfigurationStore>();
            // The stored LocalMachine value takes precedence; the computed folder is passed as the
            // default for when no value has been written.
            var path = configStore.Read(ConfigurationStoreType.LocalMachine, BackupCoreHelper.backupStoreCategory,
                                        BackupCoreHelper.backupStoreDefaultDestinationPath,
                                        DefaultDestinationPath);
            return path;
        }

        public static void SetDefaultDestinationPath(string defaultDestinationFolder) {
            var configStore = Factory.GetInterfacedInstance<IConfigurationStore>();
            // The value is written as given, with no check that the folder exists. Because it is
            // machine-wide, it changes the default for all users.
            configStore.Write(ConfigurationStoreType.LocalMachine, BackupCoreHelper.backupStoreCategory,
                              BackupCoreHelper.backupStoreDefaultDestinationPath, defaultDestinationFolder);
        }
    }
}
