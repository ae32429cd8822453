// Stand-in for DevExpress WinForms editor masks (DevExpress.XtraEditors.Mask; outside code, not
// available here): only the members this product calls. A numeric mask takes digits only; the
// other masks are kept as set.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric,
        DateTime,
        RegEx
    }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }
    }
}
