/*
 * Bundles an identifying name, a display label, a small image and a large image for one item. All
 * four are set once in the constructor and are read-only afterwards.
 */
using System;
using System.Drawing;

namespace DorsaVo.Common.Interface
{
    public class ReportImageItem
    {
        /// <summary>
        /// Stores each argument without checks, so any of the four properties may be null.
        /// </summary>
        public ReportImageItem(String name, String displayname, Image smallImage, Image largeImage)
        {
            Name = name;
            DisplayName = displayname;
            SmallImage = smallImage;
            LargeImage = largeImage;
        }

        public String DisplayName
        {
            get;
            private set;
        }

        public String Name
        {
            get;
            private set;
        }

        public Image SmallImage
        {
            get;
            private set;
        }

        public Image LargeImage
        {
            get;
            private set;
        }

        /// <summary>
        /// Gives DisplayName rather than Name, so any text display of the object shows the label.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
