// Stand-in for the DevExpress.XtraTab.ViewInfo namespace (imported by the project, no type of it used): tab hit information.
namespace DevExpress.XtraTab.ViewInfo
{
    public class XtraTabHitInfo
    {
        public XtraTabPage Page { get; set; }
    }
}
