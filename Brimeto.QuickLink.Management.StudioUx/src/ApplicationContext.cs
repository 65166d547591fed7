// Stands in for the missing application context whose event names the quick start wizard fires (ApplicationContext.Local.Events), which otherwise binds to System.Windows.Forms.ApplicationContext.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal sealed class ApplicationContext
    {
        private static readonly ApplicationContext local = new ApplicationContext();

        private ApplicationContext()
        {
            Events = new ApplicationEvents();
        }

        /// <summary>
        /// The context of this studio.
        /// </summary>
        public static ApplicationContext Local
        {
            get { return local; }
        }

        public ApplicationEvents Events { get; private set; }

        internal sealed class ApplicationEvents
        {
            public string ShowInformationApplicationRestart
            {
                get { return "ShowInformationApplicationRestart"; }
            }
        }
    }
}
