using System;
using System.Windows.Forms;

namespace DorsaVo.Common.Interface.Ux
{
    /// <summary>
    /// This is the UX interface for HTML help.
    /// </summary>
    public interface IHelp
    {
        /// <summary>
        /// Help file name backing store link
        /// </summary>
        string HelpFileName { get; set; }
        /// <summary>
        /// Help Context ID backing store link.
        /// </summary>
        int? HelpContextID { get; set; }
        /// <summary>
        /// Help Context ID source.  If the UserControl is XtraUserControl, the tag property will
        /// be used.
        /// </summary>
        Type HelpContextIDSource { get; set; }

        /// <summary>
        /// Show the help file by topic ID.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="topicID"></param>
        void ShowHelpByTopicID(Control parent, int topicID);
        /// <summary>
        /// Show table of contents.
        /// </summary>
        /// <param name="parent"></param>
        void ShowHelpTableOfContents(Control parent);
    }
}
