/*
 * Builds a lookup from agent id to message-name information and answers message-name queries from
 * it. The lookup is filled by scanning Brimeto.QuickLink*.dll files in the directories of the
 * executing and entry assemblies. The lazily created singleton runs Initialize from its
 * constructor, so the first Singleton access does all directory scanning and assembly loading.
 * Later calls only read the dictionary. Agent ids with no registered type fall back to
 * AgentIdsInfo's unknown-name helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Extensions;

namespace Brimeto.QuickLink.Core
{
    public class AgentMessageIdsManager
    {
        private static readonly object padlock = new object();
        private static AgentMessageIdsManager singleton;
        /// <summary>
        /// Keyed by AgentMessageIdsAttribute.AgentId; when two types declare the same id, the first
        /// one found is kept and later ones are ignored.
        /// </summary>
        private Dictionary<int, AgentIdsInfo> agentIdsInfo;

        private AgentMessageIdsManager()
        {
            Initialize();
        }

        public static AgentMessageIdsManager Singleton
        {
            get
            {
                // Every get takes the lock, so concurrent first callers cannot build two
                // instances. If Initialize throws, singleton stays null and the next access
                // retries the whole scan.
                lock (padlock)
                {
                    if (singleton == null)
                        singleton = new AgentMessageIdsManager();
                    return singleton;
                }
            }
        }

        public string GetDisplayMessageName(int agentId, int messageId)
        {
            AgentIdsInfo ids;
            if (agentIdsInfo.TryGetValue(agentId, out ids))
                return ids.DisplayMessageName(messageId);
            // For an unknown agent the fallback name uses both ids, whereas GetMessageName's
            // fallback uses only messageId.
            return AgentIdsInfo.UnknownMessageFullName(agentId, messageId);
        }

        public string GetFullMessageName(int agentId, int messageId)
        {
            AgentIdsInfo ids;
            if (agentIdsInfo.TryGetValue(agentId, out ids))
                return ids.FullMessageName(messageId);
            return AgentIdsInfo.UnknownMessageFullName(agentId, messageId);
        }

        public string GetMessageName(int agentId, int messageId)
        {
            AgentIdsInfo ids;
            if (agentIdsInfo.TryGetValue(agentId, out ids))
                return ids.MessageName(messageId);
            return AgentIdsInfo.UnknownMessageName(messageId);
        }

        public static int GetVersion(Type messageIdsType)
        {
            return MessageHelper.GetMessageAgentVersion(messageIdsType);
        }

        private void AddQuickLinkMessageDllFiles(List<FileInfo> files)
        {
            var paths = new List<string>();
            // AddNoDuplicate keeps the directory from being scanned twice when the entry assembly
            // sits beside this one.
            paths.AddNoDuplicate(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            // GetEntryAssembly can return null in some hosts, so only the executing assembly's
            // directory is scanned then.
            if (Assembly.GetEntryAssembly() != null)
                paths.AddNoDuplicate(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            foreach (var path in paths)
                AddQuickLinkMessageDllFiles(files, path);
        }

        private void AddQuickLinkMessageDllFiles(List<FileInfo> files, string path)
        {
            Trace.WriteLine(String.Format("AddQuickLinkMessageDllFiles directory: {0}", path));
            var foundDlls = DirectoryEngine.Execute("Brimeto.QuickLink*.dll", path, true);
            foreach (var dll in foundDlls)
                files.Add(dll);
        }

        private void Initialize()
        {
            agentIdsInfo = new Dictionary<int, AgentIdsInfo>();
            Trace.WriteLine("AgentMessageIdsManager Initialize");

            var messageDllFiles = new List<FileInfo>();
            AddQuickLinkMessageDllFiles(messageDllFiles);

            foreach (var file in messageDllFiles)
            {
                Trace.WriteLine(String.Format("Integrations in {0}", file.FullName));
                var asm = Assembly.LoadFile(file.FullName);
                if (asm != null)
                {
                    // Passing true makes attributes inherited from a base type also qualify a
                    // type.
                    var types = asm.GetTypes().Where(type => type.GetCustomAttributes(typeof (AgentMessageIdsAttribute), true).Length > 0);
                    foreach (var founditem in types)
                    {
                        var attribute = ReflectionHelper.GetFirstAttribute<AgentMessageIdsAttribute>(founditem);
                        // The ContainsKey check keeps the first registration; Dictionary.Add would
                        // otherwise throw on a duplicate agent id.
                        if (attribute != null && !agentIdsInfo.ContainsKey(attribute.AgentId))
                        {
                            Trace.WriteLine(String.Format("Agent: {0}", attribute.AgentName));
                            var item = new AgentIdsInfo(attribute.AgentId, founditem);
                            agentIdsInfo.Add(attribute.AgentId, item);
                        }
                    }
                }
            }
        }
    }
}
