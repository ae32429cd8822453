// Stand-in for DevExpress.Drawing fonts (outside code, not available here): only the members this
// product calls, plus ToFont for the renderers of the stand-in.
using System.Drawing;

namespace DevExpress.Drawing
{
    public enum DXFontStyle
    {
        Regular = 0
    }

    public enum DXGraphicsUnit
    {
        Pixel = 2
    }

    public class DXFont
    {
        private readonly FontStyle _style = FontStyle.Regular;
        private readonly GraphicsUnit _unit = GraphicsUnit.Point;

        public DXFont(string name, float size)
        {
            Name = name;
            Size = size;
        }

        public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit) : this(name, size)
        {
            _style = (FontStyle)style;
            _unit = (GraphicsUnit)unit;
        }

        public string Name { get; }

        public float Size { get; }

        public Font ToFont()
        {
            return new Font(Name, Size, _style, _unit);
        }
    }
}
