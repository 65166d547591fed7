// Stands in for the missing data-access resource keys (namespace DorsaVo.Common.Services.Data, which the data callers import): the default layer name, the event topics of a unit of work and one log message.
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services.Data
{
    internal static class Resources
    {
        /// <summary>
        /// Must match DataAccess.DefaultDataLayerName, which callers use for the same layer.
        /// </summary>
        internal const string DefaultDataLayerName = DataAccess.DefaultDataLayerName;

        internal const string SQLExceptionRegisterProvider = "The SQLite connection provider could not be registered.";

        internal const string AfterRollBack = EventTopicNames.UnitOfWorkRolledBack;

        internal const string AfterSave = EventTopicNames.UnitOfWorkObjectsSaved;

        internal const string ObjectChanged = EventTopicNames.UnitOfWorkObjectPropertyChanged;
    }
}
