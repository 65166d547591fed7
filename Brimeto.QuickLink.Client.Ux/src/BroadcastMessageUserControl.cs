// Stands in for the missing BroadcastMessageUserControl of the client UX; the studio names it only to find this library among its plug-ins.
using DevExpress.XtraEditors;

namespace Brimeto.QuickLink.Client.Ux
{
    public class BroadcastMessageUserControl : XtraUserControl
    {
    }
}
