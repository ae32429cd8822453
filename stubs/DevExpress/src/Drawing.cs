// Stand-in for DevExpress.Drawing fonts (outside code, not available here): only the members this
// product calls.
namespace DevExpress.Drawing
{
    public enum DXFontStyle
    {
        Regular
    }

    public enum DXGraphicsUnit
    {
        Pixel
    }

    public class DXFont
    {
        public DXFont(string name, float size)
        {
        }

        public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit)
        {
        }
    }
}
