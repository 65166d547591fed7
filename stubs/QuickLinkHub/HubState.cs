// Stands in for the QuickLink Hub's own store: what the hub keeps between runs, in one JSON file beside it.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.HubStandIn
{
    /// <summary>
    /// Everything the hub changes: hub name, its web service setting, employees and roles, backup
    /// jobs and their logs, tech support requests and bug reports.
    /// </summary>
    public class HubState
    {
        public const string FileName = "HubState.json";

        public HubState()
        {
            WebService = WebService.Disconnected;
            WebServiceText = "This hub reaches no web service; it answers from 127.0.0.1 only.";
            WebServiceInformation = new Dictionary<string, string>();
            Backups = new List<BackupItem>();
            BackupLogs = new List<StoredBackupLog>();
            TechSupportRequests = new List<StoredTechSupportRequest>();
            BugReports = new List<StoredBugReport>();
        }

        /// <summary>
        /// Empty while no name was given; the hub then goes by the machine name.
        /// </summary>
        public string HubName { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public WebService WebService { get; set; }

        public string WebServiceText { get; set; }

        public Dictionary<string, string> WebServiceInformation { get; set; }

        /// <summary>
        /// The Employee and UserRole tables, as DataSet XML with its schema.
        /// </summary>
        public string EmployeeDataSetXml { get; set; }

        public List<BackupItem> Backups { get; set; }

        public List<StoredBackupLog> BackupLogs { get; set; }

        public List<StoredTechSupportRequest> TechSupportRequests { get; set; }

        public List<StoredBugReport> BugReports { get; set; }

        public static HubState Load(string path)
        {
            return JsonConvert.DeserializeObject<HubState>(File.ReadAllText(path));
        }

        /// <summary>
        /// Writes a new file and then moves it over the old one, so a stop in the middle leaves the
        /// old file whole.
        /// </summary>
        public void Save(string path)
        {
            string temporaryPath = path + ".new";
            File.WriteAllText(temporaryPath, JsonConvert.SerializeObject(this, Formatting.Indented));
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            File.Move(temporaryPath, path);
        }
    }

    /// <summary>
    /// One backup or restore log. BackupLogItem leaves ScheduledTime out of its JSON, so it is kept
    /// beside it, with the product.
    /// </summary>
    public class StoredBackupLog
    {
        public BackupLogItem Log { get; set; }

        public Product Product { get; set; }

        public DateTime ScheduledTime { get; set; }

        public BackupLogItem ToLogItem()
        {
            Log.Product = Product;
            Log.ScheduledTime = ScheduledTime;
            return Log;
        }
    }

    public class StoredTechSupportRequest
    {
        public int Number { get; set; }

        public DateTime Received { get; set; }

        public Product Product { get; set; }

        public string ProductVersion { get; set; }

        public string ContactName { get; set; }

        public string ContactEMail { get; set; }

        public string ContactPhone { get; set; }

        public bool IsLicenseIssue { get; set; }

        public string Message { get; set; }

        public string ClientComputerName { get; set; }

        public string ClientDomainName { get; set; }

        public string ClientAddress { get; set; }

        public string TimeZoneName { get; set; }

        /// <summary>
        /// The screenshot's file beside the state file, empty when none came.
        /// </summary>
        public string ScreenShotFile { get; set; }
    }

    public class StoredBugReport
    {
        public DateTime Received { get; set; }

        public Product Product { get; set; }

        public string ProductVersion { get; set; }

        public string ClientComputerName { get; set; }

        public string Message { get; set; }

        public string StackTrace { get; set; }

        public string TechnicalDetails { get; set; }

        public string OSVersion { get; set; }
    }
}
