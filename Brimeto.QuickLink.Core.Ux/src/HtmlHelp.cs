// Stands in for the missing IHelp service: opens the program's help file, at a feature's topic when one is asked for.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;

namespace DorsaVo.Common.Services.Ux
{
    /// <summary>
    /// The help file is an HTML page; a topic is the anchor named by its help context id, so
    /// topic 289 opens the page at "#289".
    /// </summary>
    public class HtmlHelp : IHelp
    {
        public string HelpFileName { get; set; }

        public int? HelpContextID { get; set; }

        public Type HelpContextIDSource { get; set; }

        public void ShowHelpByTopicID(Control parent, int topicID)
        {
            Show(string.Format("#{0}", topicID));
        }

        public void ShowHelpTableOfContents(Control parent)
        {
            Show(string.Empty);
        }

        /// <summary>
        /// The page is handed to the shell, which opens it in the user's browser. With no help
        /// file found at start-up the request is only logged.
        /// </summary>
        private void Show(string anchor)
        {
            if (string.IsNullOrEmpty(HelpFileName))
            {
                EventBroker.Log("No help file was found.", LoggerLevel.Warning);
                return;
            }

            string address = new Uri(HelpFileName).AbsoluteUri + anchor;
            try
            {
                Process.Start(new ProcessStartInfo(address) { UseShellExecute = true });
            }
            catch (Exception exception)
            {
                EventBroker.LogException(string.Format("Could not open the help file {0}", address), exception, LoggerLevel.Warning);
            }
        }
    }
}
