using System;
using DorsaVo.Common.Interface;
using DevExpress.Xpo;
using System.Diagnostics;
using DorsaVo.Common.Tools;
using DevExpress.Xpo.DB;

namespace DorsaVo.Common.Xpo
{
    /// <summary>
    /// Turns XPO SQL tracing on or off and keeps the choice in the application configuration.
    /// </summary>
    public static class XpoTraceSql
    {
        #region Configuration Related
        private const string traceConfigurationCategory = "Trace";
        private const string TraceConfigurationValueName = "TraceXpoSql";

        /// <summary>
        /// Gets or sets a value indicating whether to trace the sql.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [trace SQL]; otherwise, <c>false</c>.
        /// </value>
        public static bool TraceSql
        {
            // Only exactly Info counts as on; any other level, such as Verbose, reads as off.
            get { return TraceWrapper.GetXpoTraceLevel() == System.Diagnostics.TraceLevel.Info; }
            set
            {
                if (value)
                    TraceWrapper.SetXpoTraceLevel(System.Diagnostics.TraceLevel.Info);
                else
                    TraceWrapper.SetXpoTraceLevel(System.Diagnostics.TraceLevel.Off);
            }
        }

        public static void LoadFromConfig(IConfigurationStore configurationStore)
        {
            // The setting defaults to false, so tracing stays off when nothing was saved.
            TraceSql = configurationStore.Read<bool>(ConfigurationStoreType.Application, traceConfigurationCategory, TraceConfigurationValueName, false);
        }

        public static void SaveToConfig(IConfigurationStore configurationStore)
        {
            configurationStore.Write<bool>(ConfigurationStoreType.Application, traceConfigurationCategory, TraceConfigurationValueName, TraceSql);
        }

        #endregion Configuration Related


        /// <summary>
        /// A wrapper used to set the xpo trace level via a hack of ConnectionProviderSql the ConnectionProviderSql
        /// ConnectionProviderSql.xpoSwitch belongs to all this might be the only way to set the XPO trace level.
        /// </summary>
        private abstract class TraceWrapper : ConnectionProviderSql
        {
            private TraceWrapper()
                : base(null, AutoCreateOption.SchemaAlreadyExists)
            { 
                // Poor way to do this however, I'm not aware of how to get the XPO trace level otherwise.
                throw new Exception("Ensure that this code is compiled with the defined XPO_TRACE constant."); 
            }

            /// <summary>
            /// Sets the XPO connection provider Sql trace level.
            /// </summary>
            /// <param name="level">The level.</param>
            public static void SetXpoTraceLevel(TraceLevel level)
            {
                // This changes the shared switch, so the level applies to every SQL connection
                // provider in the process.
                xpoSwitch.Level = level;
            }

            /// <summary>
            /// Gets the XPO connection provider Sql trace level.
            /// </summary>
            public static TraceLevel GetXpoTraceLevel()
            {
                return xpoSwitch.Level;
            }
        }
    }
}
