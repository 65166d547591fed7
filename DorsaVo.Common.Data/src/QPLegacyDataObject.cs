/*
 * Abstract, non-persistent XPLiteObject base that only forwards the session to XPO.
 */
using DevExpress.Xpo;

namespace DorsaVo.Common.Data
{
    [NonPersistent]
    public abstract class QPLegacyDataObject : XPLiteObject
    {
        protected QPLegacyDataObject(Session session) : base(session)
        {}
    }
}
