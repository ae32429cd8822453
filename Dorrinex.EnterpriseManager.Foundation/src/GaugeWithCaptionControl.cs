using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    /// <summary>
    /// A circular gauge with a caption above it. It shows the current value large and the maximum
    /// small, has orange and red markers as two thresholds, and has a grey error state.
    /// </summary>
    public class GaugeWithCaptionControl : XtraUserControl
    {

        /// <summary>
        /// Starts at 0, while the designer scale runs to 255 until MaxValue is set.
        /// </summary>
        private uint _maxValue;
        private uint _curValue;
        private System.Drawing.Color _gaugeColor = System.Drawing.Color.LimeGreen;
        private string _errorMessage;
        private List<uint> _markers = null;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl;
        private DevExpress.XtraEditors.LabelControl labelControlCaption;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge14;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponentMaxVal;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponentCurVal;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent arcScaleRangeBarComponent1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent1;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent arcScaleMarkerComponentRed;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent arcScaleMarkerComponentYellow;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent arcScaleMarkerComponentYellowLine;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent arcScaleMarkerComponentRedLine;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gaugeControl = new DevExpress.XtraGauges.Win.GaugeControl();
            this.circularGauge14 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            this.labelComponentMaxVal = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelComponentCurVal = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.arcScaleMarkerComponentRed = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent();
            this.arcScaleComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.arcScaleMarkerComponentYellow = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent();
            this.arcScaleMarkerComponentYellowLine = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent();
            this.arcScaleMarkerComponentRedLine = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent();
            this.arcScaleRangeBarComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.labelControlCaption = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponentMaxVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponentCurVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleMarkerComponentRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleMarkerComponentYellow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleMarkerComponentYellowLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleMarkerComponentRedLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent1)).BeginInit();
            this.SuspendLayout();
            // 
            // gaugeControl
            // 
            this.gaugeControl.BackColor = System.Drawing.Color.Transparent;
            this.gaugeControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gaugeControl.ColorScheme.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.gaugeControl.ColorScheme.TargetElements = DevExpress.XtraGauges.Core.Base.TargetElement.Scale | DevExpress.XtraGauges.Core.Base.TargetElement.Marker | DevExpress.XtraGauges.Core.Base.TargetElement.IndicatorAsSimpleShape;
            this.gaugeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.circularGauge14});
            this.gaugeControl.LayoutInterval = 0;
            this.gaugeControl.LayoutPadding = new DevExpress.XtraGauges.Core.Base.Thickness(7);
            this.gaugeControl.Location = new System.Drawing.Point(0, 33);
            this.gaugeControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gaugeControl.Name = "gaugeControl";
            this.gaugeControl.ShowToolTips = true;
            this.gaugeControl.Size = new System.Drawing.Size(220, 197);
            this.gaugeControl.TabIndex = 1;
            this.gaugeControl.ToolTipController = this.defaultToolTipController1.DefaultController;
            // 
            // circularGauge14
            // 
            this.circularGauge14.AutoSize = DevExpress.Utils.DefaultBoolean.True;
            this.circularGauge14.Bounds = new System.Drawing.Rectangle(7, 7, 206, 183);
            this.circularGauge14.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            this.labelComponentMaxVal,
            this.labelComponentCurVal});
            this.circularGauge14.Markers.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleMarkerComponent[] {
            this.arcScaleMarkerComponentRed,
            this.arcScaleMarkerComponentYellow,
            this.arcScaleMarkerComponentYellowLine,
            this.arcScaleMarkerComponentRedLine});
            this.circularGauge14.Name = "circularGauge14";
            this.circularGauge14.RangeBars.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleRangeBarComponent[] {
            this.arcScaleRangeBarComponent1});
            this.circularGauge14.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] {
            this.arcScaleComponent1});
            // 
            // labelComponentMaxVal
            // 
            this.labelComponentMaxVal.AppearanceText.DXFont = new DevExpress.Drawing.DXFont("Tahoma", 30F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Pixel);
            this.labelComponentMaxVal.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
            this.labelComponentMaxVal.Name = "labelComponent1Copy0";
            this.labelComponentMaxVal.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(202F, 98F);
            this.labelComponentMaxVal.Size = new System.Drawing.SizeF(70F, 40F);
            this.labelComponentMaxVal.Text = "255";
            this.labelComponentMaxVal.UseColorScheme = false;
            this.labelComponentMaxVal.ZOrder = -1001;
            // 
            // labelComponentCurVal
            // 
            this.labelComponentCurVal.AppearanceText.DXFont = new DevExpress.Drawing.DXFont("Tahoma", 52F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Pixel);
            this.labelComponentCurVal.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
            this.labelComponentCurVal.Name = "circularGauge14_Label3";
            this.labelComponentCurVal.Size = new System.Drawing.SizeF(106F, 75F);
            this.labelComponentCurVal.Text = "255";
            this.labelComponentCurVal.ZOrder = -1001;
            // 
            // arcScaleMarkerComponentRed
            // 
            this.arcScaleMarkerComponentRed.ArcScale = this.arcScaleComponent1;
            this.arcScaleMarkerComponentRed.Name = "circularGauge14_Marker2";
            this.arcScaleMarkerComponentRed.Shader = new DevExpress.XtraGauges.Core.Drawing.StyleShader("Colors[Style1:Red;Style2:Red]");
            this.arcScaleMarkerComponentRed.Value = 250F;
            this.arcScaleMarkerComponentRed.ZOrder = -100;
            // arcScaleComponent1
            // 
            this.arcScaleComponent1.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent1.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent1.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent1.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:White");
            this.arcScaleComponent1.AppearanceTickmarkText.DXFont = new DevExpress.Drawing.DXFont("Tahoma", 8.5F);
            this.arcScaleComponent1.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:Black");
            this.arcScaleComponent1.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleComponent1.EndAngle = -45F;
            this.arcScaleComponent1.MajorTickCount = 0;
            this.arcScaleComponent1.MajorTickmark.FormatString = "{0:F0}";
            this.arcScaleComponent1.MajorTickmark.ShapeOffset = -14F;
            this.arcScaleComponent1.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Line3DPlus;
            this.arcScaleComponent1.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.RotateByScale;
            this.arcScaleComponent1.MaxValue = 255F;
            this.arcScaleComponent1.MinorTickCount = 0;
            this.arcScaleComponent1.MinorTickmark.ShapeOffset = -7F;
            this.arcScaleComponent1.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Line3DExtraPlus;
            this.arcScaleComponent1.Name = "scale1";
            this.arcScaleComponent1.StartAngle = -270F;
            this.arcScaleComponent1.Value = 75F;
            // arcScaleMarkerComponentYellow
            // 
            this.arcScaleMarkerComponentYellow.ArcScale = this.arcScaleComponent1;
            this.arcScaleMarkerComponentYellow.Name = "circularGauge14_Marker3";
            this.arcScaleMarkerComponentYellow.Shader = new DevExpress.XtraGauges.Core.Drawing.StyleShader("Colors[Style1:Orange;Style2:Orange]");
            this.arcScaleMarkerComponentYellow.Value = 191F;
            this.arcScaleMarkerComponentYellow.ZOrder = -100;
            // arcScaleMarkerComponentYellowLine
            // 
            this.arcScaleMarkerComponentYellowLine.ArcScale = this.arcScaleComponent1;
            this.arcScaleMarkerComponentYellowLine.Name = "arcScaleMarkerComponent1Copy0";
            this.arcScaleMarkerComponentYellowLine.Shader = new DevExpress.XtraGauges.Core.Drawing.StyleShader("Colors[Style1:Orange;Style2:Orange]");
            this.arcScaleMarkerComponentYellowLine.ShapeOffset = -20F;
            this.arcScaleMarkerComponentYellowLine.ShapeScale = new DevExpress.XtraGauges.Core.Base.FactorF2D(1.7F, 0.2F);
            this.arcScaleMarkerComponentYellowLine.ShapeType = DevExpress.XtraGauges.Core.Model.MarkerPointerShapeType.Model2DType8;
            this.arcScaleMarkerComponentYellowLine.Value = 191F;
            this.arcScaleMarkerComponentYellowLine.ZOrder = -100;
            // arcScaleMarkerComponentRedLine
            // 
            this.arcScaleMarkerComponentRedLine.ArcScale = this.arcScaleComponent1;
            this.arcScaleMarkerComponentRedLine.Name = "arcScaleMarkerComponent4Copy0";
            this.arcScaleMarkerComponentRedLine.Shader = new DevExpress.XtraGauges.Core.Drawing.StyleShader("Colors[Style1:Red;Style2:Red]");
            this.arcScaleMarkerComponentRedLine.ShapeOffset = -20F;
            this.arcScaleMarkerComponentRedLine.ShapeScale = new DevExpress.XtraGauges.Core.Base.FactorF2D(1.7F, 0.2F);
            this.arcScaleMarkerComponentRedLine.ShapeType = DevExpress.XtraGauges.Core.Model.MarkerPointerShapeType.Model2DType8;
            this.arcScaleMarkerComponentRedLine.Value = 250F;
            this.arcScaleMarkerComponentRedLine.ZOrder = -100;
            // 
            // arcScaleRangeBarComponent1
            // 
            this.arcScaleRangeBarComponent1.AppearanceRangeBar.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject("Color:LimeGreen");
            this.arcScaleRangeBarComponent1.ArcScale = this.arcScaleComponent1;
            this.arcScaleRangeBarComponent1.Name = "circularGauge3_RangeBar2";
            this.arcScaleRangeBarComponent1.ShowBackground = true;
            this.arcScaleRangeBarComponent1.StartOffset = 70F;
            this.arcScaleRangeBarComponent1.ZOrder = 100;
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.defaultToolTipController1_DefaultController_GetActiveObjectInfo);
            // 
            // labelControlCaption
            // 
            this.labelControlCaption.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.labelControlCaption.Appearance.Options.UseFont = true;
            this.labelControlCaption.Appearance.Options.UseTextOptions = true;
            this.labelControlCaption.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControlCaption.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.labelControlCaption.AutoEllipsis = true;
            this.labelControlCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControlCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControlCaption.Location = new System.Drawing.Point(0, 0);
            this.labelControlCaption.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControlCaption.Name = "labelControlCaption";
            this.labelControlCaption.Size = new System.Drawing.Size(220, 33);
            this.labelControlCaption.TabIndex = 0;
            this.labelControlCaption.Text = "caption";
            // 
            // GaugeWithCaptionControl
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.gaugeControl);
            this.Controls.Add(this.labelControlCaption);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(220, 230);
            this.Name = "GaugeWithCaptionControl";
            this.Size = new System.Drawing.Size(220, 230);
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponentMaxVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponentCurVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleMarkerComponentRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleMarkerComponentYellow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleMarkerComponentYellowLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleMarkerComponentRedLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleRangeBarComponent1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public string Caption
        {
            get
            {
                return labelControlCaption.Text;
            }
            set
            {
                // The caption is also its tooltip, so text cut off with an ellipsis can still be
                // read.
                labelControlCaption.Text = labelControlCaption.ToolTip = value;
            }
        }
        public Color Color
        {
            get
            {
                return _gaugeColor;
            }
            set
            {
                _gaugeColor = value;
                // Both the range bar and the current value text take this colour.
                arcScaleRangeBarComponent1.AppearanceRangeBar.ContentBrush = new SolidBrushObject(_gaugeColor);
                labelComponentCurVal.AppearanceText.TextBrush = new SolidBrushObject(_gaugeColor);
            }
        }
        public uint MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
                labelComponentMaxVal.Text = _maxValue.ToString();
                // A maximum of 0, as set by the caption-only constructor, makes the scale end at
                // 0.
                arcScaleComponent1.MaxValue = _maxValue;
            }
        }
        public uint CurrentValue
        {
            get
            {
                return _curValue;
            }
            set
            {
                _curValue = value;
                labelComponentCurVal.Text = _curValue.ToString();
                foreach (ArcScaleComponent scale in circularGauge14.Scales)
                {
                    scale.Value = _curValue;
                }
                // Restores the range bar colour and the maximum label that SetErrorState replaced
                // with grey and "-". The current value text colour is restored only by Color.
                arcScaleRangeBarComponent1.AppearanceRangeBar.ContentBrush = new SolidBrushObject(_gaugeColor);
                labelComponentMaxVal.Text = _maxValue.ToString();
            }
        }
        
        public string ErrorMessage
        {
            get => _errorMessage;
            set => _errorMessage = value;
        }
        public string Tooltip { get; set; }
        public List<uint> Markers
        {
            get => _markers;
            set => _markers = value;
        }

        public GaugeWithCaptionControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// An empty marker list keeps the designer marker values 191 and 250, because SetMarkers
        /// needs exactly two values.
        /// </summary>
        public GaugeWithCaptionControl(string caption) : this(caption, Color.LimeGreen, 0, 0, new List<uint>())
        {
        }
        public GaugeWithCaptionControl(string caption, Color color, uint maxValue, uint curValue, List<uint> markers) : this()
        {
            Caption = caption;
            Color = color;
            MaxValue = maxValue;
            CurrentValue = curValue;
            SetMarkers(markers);
        }
        /// <summary>
        /// Only a list of exactly two values moves the markers. It is sorted in place, so the
        /// caller's list changes too: [250, 191] becomes [191, 250], the lower value sets orange
        /// and the higher sets red. Other lists are stored but leave the markers as they were.
        /// </summary>
        public void SetMarkers(List<uint> markers)
        {
            _markers = markers;
            if (_markers != null && _markers.Count == 2)
            {
                _markers.Sort();
                arcScaleMarkerComponentYellowLine.Value = arcScaleMarkerComponentYellow.Value = _markers[0];
                arcScaleMarkerComponentRedLine.Value = arcScaleMarkerComponentRed.Value = _markers[1];
            }
        }
        public void SetErrorState(bool isError)
        {
            if (isError)
            {
                arcScaleRangeBarComponent1.AppearanceRangeBar.ContentBrush = new SolidBrushObject(System.Drawing.Color.LightGray);
                labelComponentMaxVal.Text = "-";
                labelComponentCurVal.Text = "-";
                labelComponentCurVal.AppearanceText.TextBrush = new SolidBrushObject(System.Drawing.Color.LightGray);
                foreach (ArcScaleComponent scale in circularGauge14.Scales)
                {
                    // The needle shows 0 while the error lasts, but _curValue keeps the real
                    // value.
                    scale.Value = 0;
                }
            }
            else
            {
                // Reapplying the stored values undoes the error look. Color must come last,
                // because CurrentValue does not reset the grey current value text.
                MaxValue = MaxValue;
                CurrentValue = CurrentValue;
                Color = Color;
            }
        }

        private void defaultToolTipController1_DefaultController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Only the gauge area gets this tip. The caption label shows its own.
            if (e.SelectedControl == gaugeControl)
            {
                // Tooltip and ErrorMessage are joined by a line break. A blank one is left out,
                // and if both are blank the tip is empty.
                string message = "";
                if(!string.IsNullOrWhiteSpace(Tooltip))
                {
                    message = Tooltip;
                }
                if (!string.IsNullOrWhiteSpace(ErrorMessage))
                {
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        message += "\r\n";
                    }
                    message += ErrorMessage;
                }
                e.Info = new ToolTipControlInfo(gaugeControl, message);
            }
        }
    }
}
