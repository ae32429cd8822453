// Stand-in for DevExpress WinForms forms and containers (DevExpress.XtraEditors; outside code, not
// available here): only the members this product calls. Each derives from the nearest Windows
// Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Default,
        Horizontal,
        Vertical
    }

    public class FormIconOptions
    {
        private readonly Form _form;

        internal FormIconOptions(Form form)
        {
            _form = form;
        }

        public bool ShowIcon
        {
            get { return _form.ShowIcon; }
            set { _form.ShowIcon = value; }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }
    }

    public class XtraUserControl : UserControl
    {
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                // Only NoBorder drops the frame. Every other value gives a single-line frame,
                // whereas DevExpress draws the border that the value and the skin call for.
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>A framed panel with its Text as caption.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private int _splitterPosition;

        /// <summary>Width of the first panel; kept and applied as far as the control's size allows.</summary>
        public int SplitterPosition
        {
            get { return _splitterPosition; }
            set { _splitterPosition = value; ApplySplitterPosition(); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplitterPosition();
        }

        private void ApplySplitterPosition()
        {
            int max = Width - SplitterWidth - Panel2MinSize;
            if (_splitterPosition > 0 && max > Panel1MinSize)
            {
                SplitterDistance = Math.Max(Panel1MinSize, Math.Min(_splitterPosition, max));
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>A label shown with its Appearance; Vertical auto size wraps the text to the width and fits the height.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;
        private string _toolTip;
        private ToolTip _toolTipControl;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; }

        /// <summary>Shown when the mouse rests on the label.</summary>
        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                if (_toolTipControl == null) _toolTipControl = new ToolTip();
                _toolTipControl.SetToolTip(this, value);
            }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                AutoSize = value != LabelAutoSizeMode.Vertical;
                FitHeight();
            }
        }

        private void ApplyAppearance()
        {
            Font = Appearance.Font;
            if (Appearance.ForeColor != Color.Empty) ForeColor = Appearance.ForeColor;
            // Only centered alignment and ellipsis trimming reach the label, and neither is undone
            // when the appearance changes back; DevExpress applies every alignment and trimming
            // value.
            if (Appearance.TextOptions.HAlignment == HorzAlignment.Center) TextAlign = ContentAlignment.TopCenter;
            if (Appearance.TextOptions.Trimming == Trimming.EllipsisCharacter) AutoEllipsis = true;
            FitHeight();
        }

        private void FitHeight()
        {
            if (_autoSizeMode == LabelAutoSizeMode.Vertical && Width > 0)
            {
                Height = TextRenderer.MeasureText(Text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTipControl?.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The image list and index are only kept, so this button shows no image, unlike the DevExpress
    /// SimpleButton, which draws the chosen image.
    /// </summary>
    public class SimpleButtonImageOptions
    {
        public int ImageIndex { get; set; } = -1;

        public object ImageList { get; set; }
    }

    public class SimpleButton : Button
    {
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
    }
}
