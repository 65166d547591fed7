// Stands in for the QuickLink Hub's backup and restore agent (151): backup jobs, their runs (a copy of the source into the destination) and their logs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;

namespace Brimeto.QuickLink.HubStandIn
{
    public partial class HubServer
    {
        /// <summary>
        /// Where a job that backs up to the default goes: a folder beside the hub.
        /// </summary>
        public string DefaultBackupPath
        {
            get { return Path.Combine(dataDirectory, "Backups"); }
        }

        private IMessage HandleBackupAndRestore(QuickLinkMessage<GenericPayload> request, string messageXml, out string answer)
        {
            switch (request.MessageID)
            {
                case BackupAndRestoreMessageIds.GetBackupInformationID:
                case BackupAndRestoreMessageIds.GetListOfScheduledBackupInformationID:
                    {
                        Product product = request.MessageID == BackupAndRestoreMessageIds.GetBackupInformationID ? Parse<BackupInformationPayload>(messageXml).Product : Product.None;
                        var list = new BackupItemList(product);
                        lock (sync)
                        {
                            list.AddRange(state.Backups.Where(job => product == Product.None || product == Product.All || job.Product == product));
                        }

                        answer = string.Format("{0} backup job(s)", list.Count);
                        return Reply(request, new JsonPayload { Json = JsonConvert.SerializeObject(list) });
                    }

                case BackupAndRestoreMessageIds.SetScheduledBackupInformationID:
                    {
                        BackupItem job = SaveBackup(Parse<BackupInformationPayload>(messageXml));
                        var payload = new BackupInformationResponsePayload { Success = true, MessageID = request.MessageID };
                        payload.Clone(job);
                        answer = string.Format("backup job {0} \"{1}\" saved", job.ID, job.BackupName);
                        return Reply(request, payload);
                    }

                case BackupAndRestoreMessageIds.ExecuteManualBackupID:
                    {
                        var asked = Parse<BackupInformationPayload>(messageXml);
                        BackupItem job = FindBackup(asked.ID.ToString()) ?? new BackupItem(asked);
                        StoredBackupLog log = RunBackup(job, "Management Studio", false);
                        answer = "backup run: " + (log.Log.Succeeded ? "done" : log.Log.ErrorMessage);
                        return log.Log.Succeeded ? Success(request) : Refusal(request, log.Log.ErrorMessage);
                    }

                case BackupAndRestoreMessageIds.GetListOfBackupLogsID:
                    {
                        var logsRequest = Parse<GetBackupLogsRequestPayload>(messageXml);
                        List<BackupLogItem> logs = BackupLogs(logsRequest);
                        string json = logsRequest.Simple
                            ? JsonConvert.SerializeObject(logs.Select(log => { var item = new BackupLogSimpleItem(); item.Clone(log); return item; }).ToList())
                            : JsonConvert.SerializeObject(logs);
                        answer = string.Format("{0} log(s)", logs.Count);
                        return Reply(request, new JsonPayload { Json = json });
                    }

                case BackupAndRestoreMessageIds.DeleteBackupItemsID:
                    {
                        var deleteRequest = Parse<RequestDeleteBackupPayload>(messageXml);
                        var payload = DeleteBackupItems(deleteRequest);
                        answer = string.Format("delete {0}/{1} of {2}: {3} log(s) deleted", deleteRequest.DeleteMode, deleteRequest.DeleteWhat, deleteRequest.ID, payload.NumberLogsDeleted);
                        return Reply(request, payload);
                    }

                case BackupAndRestoreMessageIds.RestoreFromBackupID:
                    answer = "restore not done";
                    return Refusal(request, "This QuickLink Hub does not restore backups; copy the backup back by hand.");

                case BackupAndRestoreMessageIds.BackupProgressID:
                case BackupAndRestoreMessageIds.RequestBackupProgressID:
                    answer = "progress subscription noted; no backup is in progress";
                    return Success(request);

                default:
                    answer = "not handled";
                    return Refusal(request, string.Format("The QuickLink Hub does not handle the message {0}.", MessageName(request.AgentID, request.MessageID)));
            }
        }

        #region Jobs

        /// <summary>
        /// A job with a known ID is replaced; any other gets the next ID.
        /// </summary>
        private BackupItem SaveBackup(BackupInformationPayload payload)
        {
            var job = new BackupItem(payload);
            lock (sync)
            {
                BackupItem existing = state.Backups.FirstOrDefault(b => b.ID == job.ID && job.ID > 0);
                if (existing != null)
                {
                    if (string.IsNullOrWhiteSpace(job.UniqueBackupId))
                    {
                        job.UniqueBackupId = existing.UniqueBackupId;
                    }

                    state.Backups[state.Backups.IndexOf(existing)] = job;
                }
                else
                {
                    job.ID = state.Backups.Select(b => b.ID).DefaultIfEmpty(0).Max() + 1;
                    if (string.IsNullOrWhiteSpace(job.UniqueBackupId))
                    {
                        job.UniqueBackupId = Guid.NewGuid().ToString("N").Substring(0, 8);
                    }

                    state.Backups.Add(job);
                }

                SaveState();
            }

            return job;
        }

        /// <summary>
        /// By ID, else by name (case ignored).
        /// </summary>
        public BackupItem FindBackup(string idOrName)
        {
            lock (sync)
            {
                int id;
                if (int.TryParse(idOrName, out id) && id > 0)
                {
                    return state.Backups.FirstOrDefault(b => b.ID == id);
                }

                return state.Backups.FirstOrDefault(b => string.Equals(b.BackupName, idOrName, StringComparison.OrdinalIgnoreCase));
            }
        }

        public List<BackupItem> Backups()
        {
            lock (sync)
            {
                return state.Backups.ToList();
            }
        }

        public List<BackupLogItem> BackupLogs()
        {
            lock (sync)
            {
                return state.BackupLogs.Select(stored => stored.ToLogItem()).ToList();
            }
        }

        /// <summary>
        /// Runs each job whose time of day came since the last check (every 20 seconds). The studio
        /// keeps a job's time as a UTC time of day (SetupBackupDatabaseUserControl.Time).
        /// </summary>
        private void RunScheduledBackups(object unused)
        {
            DateTime now = DateTime.Now;
            DateTime last = lastScheduleCheck;
            lastScheduleCheck = now;
            foreach (BackupItem job in Backups())
            {
                DateTime due = DateTimeHelper.GetLocalTimeNowFromUtcTime(job.Time);
                if (due > now)
                {
                    due = due.AddDays(-1);
                }

                if (due > last && due <= now)
                {
                    RunBackup(job, "Schedule", true);
                }
            }
        }

        /// <summary>
        /// Copies the job's source (a file or a folder) into a new folder in its destination named
        /// as the project names backups, and logs what happened. Encryption and e-mail are not done
        /// by this stand-in; the log says the copy is not encrypted.
        /// </summary>
        public StoredBackupLog RunBackup(BackupItem job, string initiatedBy, bool scheduled)
        {
            DateTime started = DateTime.Now;
            string destinationFolder = job.BackupToDefault || string.IsNullOrWhiteSpace(job.DestinationPath) ? DefaultBackupPath : job.DestinationPath;
            var log = new BackupLogItem
            {
                BackupID = job.ID,
                BackupName = job.BackupName,
                BackupType = job.BackupType,
                BackupToDefault = job.BackupToDefault,
                EmailResultTo = job.EmailBackupInfo,
                InitiatedBy = initiatedBy,
                IsEncrypted = false,
                IsRestore = false,
                IsScheduled = scheduled,
                OriginalSource = job.Source,
                OriginalDestination = destinationFolder,
                TimeInitiated = started,
                ErrorMessage = string.Empty
            };

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            log.VersionMajor = version.Major;
            log.VersionMinor = version.Minor;
            try
            {
                if (string.IsNullOrWhiteSpace(job.Source) || !(File.Exists(job.Source) || Directory.Exists(job.Source)))
                {
                    throw new IOException(string.Format("The source \"{0}\" does not exist.", job.Source));
                }

                // The project's own backup name, without its zip extension: this copy is not packed.
                var naming = new BackupItem(job) { Encrypt = false };
                string name = naming.GetBackupFileName(started);
                if (name.EndsWith(Files.QPXZip, StringComparison.OrdinalIgnoreCase))
                {
                    name = name.Substring(0, name.Length - Files.QPXZip.Length);
                }

                string target = Path.Combine(destinationFolder, name.Trim());
                if (Directory.Exists(target))
                {
                    Directory.Delete(target, true);
                }

                Directory.CreateDirectory(target);
                long bytes = File.Exists(job.Source)
                    ? CopyFile(job.Source, Path.Combine(target, Path.GetFileName(job.Source)))
                    : CopyFolder(job.Source, Path.Combine(target, new DirectoryInfo(job.Source).Name));
                log.ActualDestination = target;
                log.SizeUncompressed = bytes;
                // Nothing is packed here, so the compressed size is the same copied byte count as
                // the uncompressed one: a 3,000-byte source gives 3000 in both fields.
                log.SizeCompressed = bytes;
                log.FileExists = true;
            }
            catch (Exception exception)
            {
                log.ErrorMessage = exception.Message;
            }

            log.TimeCompleted = DateTime.Now;
            var stored = new StoredBackupLog { Log = log, Product = job.Product, ScheduledTime = DateTimeHelper.GetLocalTimeNowFromUtcTime(job.Time) };
            lock (sync)
            {
                log.LogID = state.BackupLogs.Select(l => l.Log.LogID).DefaultIfEmpty(0).Max() + 1;
                state.BackupLogs.Add(stored);
                SaveState();
            }

            Report("Backup {0} \"{1}\" ({2}): {3}", job.ID, job.BackupName, initiatedBy,
                log.Succeeded ? string.Format("{0} bytes copied to {1}", log.SizeUncompressed, log.ActualDestination) : "failed: " + log.ErrorMessage);
            if (!string.IsNullOrWhiteSpace(job.EmailBackupInfo))
            {
                Report("  (no e-mail sent to {0}: the hub sends no mail)", job.EmailBackupInfo);
            }

            return stored;
        }

        private static long CopyFile(string source, string destination)
        {
            File.Copy(source, destination, true);
            return new FileInfo(destination).Length;
        }

        private static long CopyFolder(string source, string destination)
        {
            Directory.CreateDirectory(destination);
            long bytes = 0;
            foreach (string file in Directory.GetFiles(source))
            {
                bytes += CopyFile(file, Path.Combine(destination, Path.GetFileName(file)));
            }

            foreach (string folder in Directory.GetDirectories(source))
            {
                bytes += CopyFolder(folder, Path.Combine(destination, Path.GetFileName(folder)));
            }

            return bytes;
        }

        #endregion

        #region Logs

        /// <summary>
        /// The logs asked for, newest first; whether each copy is still on disk is looked up now.
        /// </summary>
        private List<BackupLogItem> BackupLogs(GetBackupLogsRequestPayload request)
        {
            lock (sync)
            {
                IEnumerable<BackupLogItem> logs = state.BackupLogs
                    .Select(stored => stored.ToLogItem())
                    .Where(log => request.Product == Product.None || request.Product == Product.All || log.Product == request.Product)
                    .Where(log => request.BackupID <= 0 || log.BackupID == request.BackupID)
                    .Where(log => log.IsRestore == request.IsRestore)
                    .OrderByDescending(log => log.TimeInitiated);
                foreach (BackupLogItem log in logs)
                {
                    log.FileExists = CopyExists(log);
                }

                if (request.OnlyExistingFiles)
                {
                    logs = logs.Where(log => log.FileExists);
                }

                if (request.MaxNumber > 0)
                {
                    logs = logs.Take(request.MaxNumber);
                }

                return logs.ToList();
            }
        }

        private static bool CopyExists(IBackupLog log)
        {
            return !string.IsNullOrEmpty(log.ActualDestination) && (Directory.Exists(log.ActualDestination) || File.Exists(log.ActualDestination));
        }

        /// <summary>
        /// SetupItem: the job with the ID and its logs. For the log pages (the ID is a log's): the
        /// log itself (SelectedId), the logs of its job from before the date (OldLogs), or the logs
        /// of its job whose copy is no longer on disk (NonExistingFileLogs).
        /// </summary>
        private ResponseDeleteBackupPayload DeleteBackupItems(RequestDeleteBackupPayload request)
        {
            var response = new ResponseDeleteBackupPayload { DeleteMode = request.DeleteMode, DeleteWhat = request.DeleteWhat };
            lock (sync)
            {
                List<StoredBackupLog> doomed;
                if (request.DeleteMode == BackupDeleteMode.SetupItem)
                {
                    int removedJobs = state.Backups.RemoveAll(job => job.ID == request.ID);
                    doomed = removedJobs > 0 ? state.BackupLogs.Where(stored => stored.Log.BackupID == request.ID).ToList() : new List<StoredBackupLog>();
                    response.Success = removedJobs > 0;
                }
                else
                {
                    StoredBackupLog selected = state.BackupLogs.FirstOrDefault(stored => stored.Log.LogID == request.ID);
                    if (selected == null)
                    {
                        doomed = new List<StoredBackupLog>();
                    }
                    else if (request.DeleteWhat == BackupDeleteWhat.SelectedId)
                    {
                        doomed = new List<StoredBackupLog> { selected };
                    }
                    else
                    {
                        IEnumerable<StoredBackupLog> sameJob = state.BackupLogs.Where(stored => stored.Log.BackupID == selected.Log.BackupID && stored.Log.IsRestore == selected.Log.IsRestore);
                        doomed = request.DeleteWhat == BackupDeleteWhat.OldLogs
                            ? sameJob.Where(stored => stored.Log.TimeInitiated < request.BeforeDate).ToList()
                            : sameJob.Where(stored => !CopyExists(stored.Log)).ToList();
                    }

                    response.Success = selected != null;
                }

                foreach (StoredBackupLog stored in doomed)
                {
                    state.BackupLogs.Remove(stored);
                }

                response.NumberLogsDeleted = doomed.Count;
                SaveState();
            }

            return response;
        }

        #endregion
    }
}
