// Stands in for the missing ResourceName of the client UX resources: the name its resource set is embedded under.
namespace Brimeto.QuickLink.Client.Ux.Properties {
    internal partial class Resources {
        internal const string ResourceName = "Brimeto.QuickLink.Client.Ux.Properties.Resources";
    }
}
