using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Newtonsoft.Json;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Keeps one splitter position per layout and parent as JSON.
    /// </summary>
    [Serializable]
    public class SplitContainerControlLayout : BaseLayout
    {
        public SplitContainerControlLayout() : base()
        { }

        public int SplitterPosition { get; set; }

        public void LoadLayout(SplitContainerControl splitter, string layoutName, string parentName) 
        {
            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, GetItemName(splitter), ".xml");
            // With no file the splitter stays where it is. Content that can't be parsed throws to
            // the caller, with no fallback.
            if (!File.Exists(fileName))
                return;
            SplitContainerControlLayout l = JsonConvert.DeserializeObject<SplitContainerControlLayout>(StringHelper.ReadFromFile(fileName));
            splitter.SplitterPosition = l.SplitterPosition;
        }

        public void SaveLayout(SplitContainerControl splitter, string layoutName, string parentName) 
        {
            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, GetItemName(splitter), ".xml");
            // The old file is removed before writing, so a failed write leaves no stale position.
            if (File.Exists(fileName))
                File.Delete(fileName);

            SplitContainerControlLayout l = new SplitContainerControlLayout();
            l.SplitterPosition = splitter.SplitterPosition;
            bool success = StringHelper.SaveToFile(fileName, JsonConvert.SerializeObject(l, Newtonsoft.Json.Formatting.None));
        }
    }
}
