using System;
using System.Xml;
using System.IO;
using DorsaVo.Common.Interface;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Keeps the skin name per layout as JSON, in a file with an ".xml" extension.
    /// </summary>
    public class LookAndFeelLayout : BaseLayout
    {
        /// <summary>
        /// Used whenever no readable saved skin exists.
        /// </summary>
        public const string DefaultSkinName = "Office 2007 Blue";
        private const string ItemName = "LookAndFeelLayout";

        public string SkinName { get; set; }

        public void LoadLayout(UserLookAndFeel lookAndFeel, string layoutName, string parentName)
        {
            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, ItemName, ".xml");
            // A missing layout or file falls back to the default skin, and so does unreadable
            // content after it is logged.
            if (!LayoutExists(layoutName) || !File.Exists(fileName))
                lookAndFeel.SkinName = DefaultSkinName;
            else
            {
                try
                {
                    LookAndFeelLayout l = JsonConvert.DeserializeObject<LookAndFeelLayout>(StringHelper.ReadFromFile(fileName));
                    lookAndFeel.SkinName = l.SkinName;
                }
                catch (Exception x)
                {
                    EventBroker.LogException(string.Format("Error when trying to read : {0}", fileName), x);
                    lookAndFeel.SkinName = DefaultSkinName;
                }
            }
        }

        public void SaveLayout(UserLookAndFeel lookAndFeel, string layoutName, string parentName)
        {
             string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, ItemName, ".xml");
            if (string.IsNullOrEmpty(fileName))
                return;

            // The old file goes first, so a failed write leaves no file and the next load falls
            // back to the default skin.
            if (File.Exists(fileName))
                File.Delete(fileName);

            LookAndFeelLayout l = new LookAndFeelLayout();
            l.SkinName = lookAndFeel.SkinName;
            string json = JsonConvert.SerializeObject(l, Newtonsoft.Json.Formatting.None);
            bool success = StringHelper.SaveToFile(fileName, json);
        }
    }
}
