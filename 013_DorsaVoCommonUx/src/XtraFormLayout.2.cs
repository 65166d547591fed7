using System;
using System.Drawing;
using DevExpress.XtraBars;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Keeps a form's location, size and window state per layout as JSON.
    /// </summary>
    [Serializable]
    public class XtraFormLayout : BaseLayout
    {
        public XtraFormLayout() : base() { }

        public Point Location { get; set; }
        public Size Size { get; set; }
        public FormWindowState WindowState { get; set; }

        public void LoadLayout(XtraForm form, string layoutName, string parentName)
        {
            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, GetItemName(form), ".xml");
            // If the layout or its file is missing, the form keeps its current bounds.
            if (!LayoutExists(layoutName) || !File.Exists(fileName))
                return;
            XtraFormLayout l = JsonConvert.DeserializeObject<XtraFormLayout>(StringHelper.ReadFromFile(fileName));
            // Location and size are applied before the window state.
            form.Location = l.Location;
            form.Size = l.Size;
            form.WindowState = l.WindowState;
            // A form saved minimized is restored as Normal so it doesn't reopen hidden.
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
            // If the saved top-left corner isn't on any screen, the form is moved to the primary
            // screen.
            if (!ScreenHelper.FormTopLeftIsOnScreen(form))
                ScreenHelper.PlaceFormOnPrimaryScreen(form);
        }

        public void SaveLayout(XtraForm form, string layoutName, string parentName)
        {
            string fileName = GetLayoutFileName(Purpose.Save, layoutName, parentName, GetItemName(form), ".xml");
            if (string.IsNullOrEmpty(fileName))
                return;

            // The old file is removed before writing, so a failed write leaves no stale bounds.
            if (File.Exists(fileName))
                File.Delete(fileName);

            XtraFormLayout l = new XtraFormLayout();
            l.WindowState = form.WindowState;
            l.Location = form.Location;
            l.Size = form.Size;
            StringHelper.SaveToFile(fileName, JsonConvert.SerializeObject(l, Newtonsoft.Json.Formatting.None));
        }
    }
}
