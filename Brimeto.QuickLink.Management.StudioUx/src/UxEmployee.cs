/*
 * Extends an XPO employee record with a masked, non-persistent password property and a
 * comma-separated list of displayable property names.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    using DevExpress.Xpo;
    using DorsaVo.Common.Interface.Ux;
    using DorsaVo.Common.Ux;
    using Brimeto.QuickLink.DatabaseAccess;

    public class UxEmployee : Employee
    {
        public static string DisplayableProperties = "FirstName, LastName, LoginName, Level, Office, Password, ExpirationDateTime, Notes";

        public UxEmployee(Session session)
            : base(session)
        {
        }

        [XpoDataPropertyUx(EditorType = EditorType.Password), NonPersistent]
        public string Password
        {
            get
            {
                // Any stored encrypted password reads back as eight asterisks and none as empty,
                // so the real value never appears.
                return !string.IsNullOrEmpty(this.EncryptedPassword) ? "********" : string.Empty;
            }
            set
            {
                // Writes go through SavePassword, since this property itself is not persisted.
                this.SavePassword(value);
            }
        }
    }
}
