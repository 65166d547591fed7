// Stand-in for the DevExpress.XtraEditors.Mask types the project uses (mask settings of text editors, stored only).
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskProperties() { EditMask = string.Empty; }
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
