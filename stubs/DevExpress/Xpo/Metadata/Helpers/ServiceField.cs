// Stand-in for DevExpress.Xpo.Metadata.Helpers.ServiceField.
namespace DevExpress.Xpo.Metadata.Helpers
{
    /// <summary>A member Xpo adds for its own bookkeeping. The in-memory store needs none, so no class lists one.</summary>
    public abstract class ServiceField : XPMemberInfo
    {
        internal ServiceField()
        {
        }
    }
}
