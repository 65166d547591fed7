/*
 * Non-persistent XPO base holding a project's date, name and shared network path, which persistent
 * subclasses inherit; each setter goes through SetPropertyValue so XPO tracks the change.
 */
using System;

using DevExpress.Xpo;

namespace DorsaVo.Common.Data
{
    [NonPersistent]
    public class ProjectBase : QPDataObject
    {
        private DateTime? date;
        private string name;
        private string sharedNetworkPath;

        public ProjectBase(Session session) : base(session)
        {}

        [Size(20)]
        public DateTime? Date
        {
            get { return date; }
            set { SetPropertyValue("Date", ref date, value); }
        }

        /// <summary>
        /// Name is trimmed before storage, so the unique ProjectName index treats " A " and "A" as
        /// the same name and rejects the second.
        /// </summary>
        [Indexed(Name = "ProjectName", Unique = true)]
        [ValueConverter(typeof (StringTrimValueConverter))]
        [Size(50)]
        public string Name
        {
            get { return name; }
            set { SetPropertyValue("Name", ref name, value); }
        }

        [Size(255)]
        [ValueConverter(typeof (StringTrimValueConverter))]
        public string SharedNetworkPath
        {
            get { return sharedNetworkPath; }
            set { SetPropertyValue<string>("SharedNetworkPath", ref sharedNetworkPath, value); }
        }
    }
}
