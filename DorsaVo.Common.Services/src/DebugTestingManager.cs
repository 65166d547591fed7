/*
 * Keeps a registry of named debug variables with default values and reads their current values
 * from a cross-application, per-user configuration store under one category and store name. The
 * constructor reads the DebugMode command-line flag and publishes it to the shared IState under
 * "DebugMode". It also keeps the flag to decide whether registering a variable writes its default
 * into the store. A variable must be registered before Get is called, and Get must use a type
 * compatible with the registered default.
 */
using System;
using System.Collections.Generic;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    public class DebugTestingManager : IDebugTestingManager
    {
        private const string CategoryName = "DebugTesting";
        private const string StoreName = "DebugTestingStore";
        private const ConfigurationStoreType StoreType = ConfigurationStoreType.CrossApplication | ConfigurationStoreType.User;
        private bool doWriteDebugDefaultValues;
        /// <summary>
        /// Registered names mapped to their default values; only names present here can be read
        /// through Get.
        /// </summary>
        private Dictionary<string, DebugTestingManagerItem> items;
        private IConfigurationStore configurationStore;
        
        public DebugTestingManager()
        {
            items = new Dictionary<string, DebugTestingManagerItem>();
            var DebugTestingCommandLine = new DebugTestingCommandLine();
            // The CommandLineArguments instance is not kept; DebugMode is read from the same
            // DebugTestingCommandLine object on the next line.
            new CommandLineArguments(DebugTestingCommandLine, false);
            doWriteDebugDefaultValues = DebugTestingCommandLine.DebugMode;
            var stateStore = CreationFactory.Factory.GetInterfacedInstance<IState>();
            configurationStore = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
            stateStore.SetState("DebugMode", DebugTestingCommandLine.DebugMode);
        }
        
        public bool Contains(string name)
        {
            return items.ContainsKey(name);
        }

        public T Get<T>(string name)
        {
            GuardAgainsNotRegistered(name);
            // An unregistered name throws InvalidOperationException from the guard before the
            // store is touched; the registered default is passed to Read as its default argument.
            return configurationStore.Read<T>(StoreType, CategoryName, StoreName, name, GetDefaultValue<T>(name));
        }

        public void Register<T>(string name)
        {
            Register(name, default(T));
        }

        public void Register<T>(string name, T defaultValue)
        {
            // A duplicate name is ignored, so the default from the first registration stays in
            // effect.
            if (items.ContainsKey(name)) return;
            items.Add(name, new DebugTestingManagerItem(name, defaultValue));
            WriteDefaultEntry<T>(name);
        }

        public bool ValueStored(string name)
        {
            return configurationStore.ValueExists(StoreType, CategoryName, StoreName, name);
        }

        private T GetDefaultValue<T>(string name)
        {
            if (items[name].Value == null)
                return default(T);
            // The cast throws InvalidCastException if T does not match the registered default's
            // type; a null default, as from Register<T>(name) with a reference type, yields
            // default(T).
            return (T)items[name].Value;
        }

        private void GuardAgainsNotRegistered(string name)
        {
            if (!items.ContainsKey(name))
                throw new InvalidOperationException(String.Format("DebugTesting already contains a debug variable named {0}.", name));
        }
        
        private void WriteDefaultEntry<T>(string name)
        {
            // Defaults are written only in debug mode and only when the store has no value for the
            // name, so an existing stored value is not overwritten here.
            if (doWriteDebugDefaultValues && !configurationStore.ValueExists(StoreType, CategoryName, StoreName, name))
            {
                var success = configurationStore.Write(StoreType, CategoryName, StoreName, name, GetDefaultValue<T>(name));
            }
        }
    }
    
    [ContainsCommandLineArguments]
    class DebugTestingCommandLine
    {
        internal DebugTestingCommandLine()
        {
            DebugMode = false;
        }
    
        /// <summary>
        /// Flag argument with long key DebugMode and short key Debug; the constructor starts it as
        /// false.
        /// </summary>
        [CommandLineArgument("DebugMode", "Enter debug mode.", CommandLineArgumentType.Flag, ShortKey = "Debug")]
        public bool DebugMode { get; set; }
    }
}
