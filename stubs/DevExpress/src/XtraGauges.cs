// Stand-in for the DevExpress gauges (DevExpress.XtraGauges; outside code, not available here):
// only the members this product calls, written from its calls. The gauge control keeps the values
// of its gauges and shows them simply: a bar filled up to each scale's value with its markers as
// lines, and the label texts below it, left to right by position, parted by a slash.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;

namespace DevExpress.XtraGauges.Core.Base
{
    public struct PointF2D
    {
        public PointF2D(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }
        public float Y { get; }
    }

    public struct FactorF2D
    {
        /// <summary>
        /// The two factors are dropped here, so every value made with this constructor holds
        /// nothing, unlike DevExpress's FactorF2D, which keeps the X and Y factors it is given.
        /// </summary>
        public FactorF2D(float x, float y)
        {
        }
    }

    public struct Thickness
    {
        public Thickness(int all)
        {
            All = all;
        }

        public int All { get; }
    }

    [Flags]
    public enum TargetElement
    {
        Scale = 0x1,
        Marker = 0x2,
        IndicatorAsSimpleShape = 0x4
    }
}

namespace DevExpress.XtraGauges.Core.Model
{
    public enum TickmarkShapeType
    {
        Line3DPlus,
        Line3DExtraPlus
    }

    public enum LabelOrientation
    {
        RotateByScale
    }

    public enum MarkerPointerShapeType
    {
        Model2DType8
    }
}

namespace DevExpress.XtraGauges.Core.Drawing
{
    public abstract class BrushObject
    {
        public Color Color { get; protected set; }
    }

    public class SolidBrushObject : BrushObject
    {
        /// <summary>Takes "Color:Name".</summary>
        public SolidBrushObject(string data)
        {
            Color = Color.FromName(data.Substring(data.IndexOf(':') + 1));
        }

        public SolidBrushObject(Color color)
        {
            Color = color;
        }
    }

    public class StyleShader
    {
        /// <summary>Takes "Colors[Style1:Name;Style2:Name]"; Style1 is the colour shown.</summary>
        public StyleShader(string data)
        {
            var start = data.IndexOf("Style1:", StringComparison.Ordinal) + "Style1:".Length;
            Color = Color.FromName(data.Substring(start).Split(';', ']')[0]);
        }

        public Color Color { get; }
    }

    public class TextAppearance
    {
        public DevExpress.Drawing.DXFont DXFont { get; set; }
        public BrushObject TextBrush { get; set; }
    }

    public class ShapeAppearance
    {
        public BrushObject BorderBrush { get; set; }
        public BrushObject ContentBrush { get; set; }
    }

    public class Tickmark
    {
        public string FormatString { get; set; }
        public float ShapeOffset { get; set; }
        public TickmarkShapeType ShapeType { get; set; }
        public LabelOrientation TextOrientation { get; set; }
    }
}

namespace DevExpress.XtraGauges.Base
{
    public interface IGauge
    {
    }
}

namespace DevExpress.XtraGauges.Win.Base
{
    /// <summary>Common part of the gauge elements: a change repaints the control showing them.</summary>
    public class GaugeComponent : ISupportInitialize
    {
        internal CircularGauge Gauge;

        public string Name { get; set; }
        public int ZOrder { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Changed();
        }

        protected void Changed()
        {
            Gauge?.Control?.Invalidate();
        }
    }

    public class GaugeComponentCollection<T> : List<T> where T : GaugeComponent
    {
        private readonly CircularGauge _gauge;

        internal GaugeComponentCollection(CircularGauge gauge)
        {
            _gauge = gauge;
        }

        public new void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                item.Gauge = _gauge;
                Add(item);
            }
        }
    }

    public class LabelComponent : GaugeComponent
    {
        private string _text;

        public TextAppearance AppearanceText { get; } = new TextAppearance();
        public PointF2D Position { get; set; }
        public SizeF Size { get; set; }
        public bool UseColorScheme { get; set; } = true;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                Changed();
            }
        }
    }
}

namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
    public class ArcScaleComponent : GaugeComponent
    {
        private float _value;
        private float _maxValue = 100F;

        public ShapeAppearance AppearanceMajorTickmark { get; } = new ShapeAppearance();
        public ShapeAppearance AppearanceMinorTickmark { get; } = new ShapeAppearance();
        public TextAppearance AppearanceTickmarkText { get; } = new TextAppearance();
        public PointF2D Center { get; set; }
        public float StartAngle { get; set; }
        public float EndAngle { get; set; }
        public int MajorTickCount { get; set; }
        public int MinorTickCount { get; set; }
        public Tickmark MajorTickmark { get; } = new Tickmark();
        public Tickmark MinorTickmark { get; } = new Tickmark();

        public float MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                Changed();
            }
        }

        public float Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Changed();
            }
        }
    }

    public class ArcScaleMarkerComponent : GaugeComponent
    {
        private float _value;

        public ArcScaleComponent ArcScale { get; set; }
        public StyleShader Shader { get; set; }
        public float ShapeOffset { get; set; }
        public FactorF2D ShapeScale { get; set; }
        public MarkerPointerShapeType ShapeType { get; set; }

        public float Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Changed();
            }
        }
    }

    public class ArcScaleRangeBarComponent : GaugeComponent
    {
        public ShapeAppearance AppearanceRangeBar { get; } = new ShapeAppearance();
        public ArcScaleComponent ArcScale { get; set; }
        public bool ShowBackground { get; set; }
        public float StartOffset { get; set; }
    }

    public class CircularGauge : IGauge, ISupportInitialize
    {
        internal DevExpress.XtraGauges.Win.GaugeControl Control;

        public CircularGauge()
        {
            Labels = new GaugeComponentCollection<LabelComponent>(this);
            Markers = new GaugeComponentCollection<ArcScaleMarkerComponent>(this);
            RangeBars = new GaugeComponentCollection<ArcScaleRangeBarComponent>(this);
            Scales = new GaugeComponentCollection<ArcScaleComponent>(this);
        }

        public string Name { get; set; }
        public DevExpress.Utils.DefaultBoolean AutoSize { get; set; }
        public Rectangle Bounds { get; set; }
        public GaugeComponentCollection<LabelComponent> Labels { get; }
        public GaugeComponentCollection<ArcScaleMarkerComponent> Markers { get; }
        public GaugeComponentCollection<ArcScaleRangeBarComponent> RangeBars { get; }
        public GaugeComponentCollection<ArcScaleComponent> Scales { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Control?.Invalidate();
        }
    }
}

namespace DevExpress.XtraGauges.Win
{
    public class ColorScheme
    {
        public Color Color { get; set; }
        public TargetElement TargetElements { get; set; }
    }

    public class GaugeCollection : List<IGauge>
    {
        private readonly GaugeControl _control;

        internal GaugeCollection(GaugeControl control)
        {
            _control = control;
        }

        public new void AddRange(IEnumerable<IGauge> gauges)
        {
            foreach (var gauge in gauges)
            {
                if (gauge is CircularGauge circular)
                {
                    circular.Control = _control;
                }
                Add(gauge);
            }
            _control.Invalidate();
        }
    }

    public class GaugeControl : Control
    {
        private DevExpress.Utils.ToolTipController _toolTipController;

        public GaugeControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Gauges = new GaugeCollection(this);
        }

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public GaugeCollection Gauges { get; }
        public int LayoutInterval { get; set; }
        public Thickness LayoutPadding { get; set; }
        public bool ShowToolTips { get; set; }

        public DevExpress.Utils.ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set
            {
                _toolTipController = value;
                if (ShowToolTips)
                {
                    value?.Attach(this);
                }
            }
        }

        /// <summary>
        /// Each scale is drawn as a straight horizontal bar 14 pixels high, filled by
        /// Value/MaxValue, with its markers as vertical lines. DevExpress instead draws circular
        /// gauges. Here the angles, centre, tickmarks, bounds, the control's ColorScheme and the
        /// labels' positions, which only set their order, play no part in the layout. For a scale
        /// with MaxValue 200 and Value 50 on a bar 400 pixels wide, the fill is 100 pixels.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var padding = LayoutPadding.All;
            var top = padding;
            foreach (var gauge in Gauges.OfType<CircularGauge>())
            {
                foreach (var scale in gauge.Scales)
                {
                    var bar = new Rectangle(padding, top, Math.Max(0, Width - 2 * padding), 14);
                    var rangeBar = gauge.RangeBars.FirstOrDefault(r => r.ArcScale == scale);
                    if (rangeBar != null && rangeBar.ShowBackground)
                    {
                        e.Graphics.FillRectangle(Brushes.Gainsboro, bar);
                    }
                    var color = rangeBar?.AppearanceRangeBar.ContentBrush?.Color ?? ForeColor;
                    using (var brush = new SolidBrush(color))
                    {
                        e.Graphics.FillRectangle(brush, bar.X, bar.Y, bar.Width * Fraction(scale, scale.Value), bar.Height);
                    }
                    foreach (var marker in gauge.Markers.Where(m => m.ArcScale == scale))
                    {
                        var x = bar.X + bar.Width * Fraction(scale, marker.Value);
                        using (var pen = new Pen(marker.Shader?.Color ?? ForeColor, 2))
                        {
                            e.Graphics.DrawLine(pen, x, bar.Top - 3, x, bar.Bottom + 3);
                        }
                    }
                    top = bar.Bottom + 8;
                }

                var left = padding;
                foreach (var label in gauge.Labels.OrderBy(l => l.Position.X).ThenBy(l => l.Position.Y))
                {
                    if (left > padding)
                    {
                        TextRenderer.DrawText(e.Graphics, "/", Font, new Point(left, top), ForeColor);
                        left += TextRenderer.MeasureText("/", Font).Width;
                    }
                    var text = label.Text ?? "";
                    TextRenderer.DrawText(e.Graphics, text, Font, new Point(left, top), label.AppearanceText.TextBrush?.Color ?? ForeColor);
                    left += TextRenderer.MeasureText(text, Font).Width;
                }
                top += Font.Height + 8;
            }
        }

        /// <summary>
        /// The result is clamped to 0..1 and measured from zero, as this stub has no minimum value.
        /// Value 250 with MaxValue 200 fills the whole bar, -5 fills none of it, and a MaxValue of
        /// 0 or below gives 0.
        /// </summary>
        private static float Fraction(ArcScaleComponent scale, float value)
        {
            return scale.MaxValue > 0 ? Math.Max(0, Math.Min(1, value / scale.MaxValue)) : 0;
        }
    }
}
