// Stand-in for DevExpress.Utils (outside code, not available here): appearance, format, image
// collection and tool tip types, only the members this product calls. Images are blank
// placeholders.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum HorzAlignment
    {
        Default,
        Center
    }

    public enum WordWrap
    {
        Default,
        Wrap
    }

    public enum Trimming
    {
        Default,
        EllipsisCharacter
    }

    public enum FormatType
    {
        None,
        DateTime
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseFont { get; set; }

        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject _owner;
        private HorzAlignment _hAlignment;
        private WordWrap _wordWrap;
        private Trimming _trimming;

        internal TextOptions(AppearanceObject owner)
        {
            _owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get { return _hAlignment; }
            set { _hAlignment = value; _owner.OnChanged(); }
        }

        public WordWrap WordWrap
        {
            get { return _wordWrap; }
            set { _wordWrap = value; _owner.OnChanged(); }
        }

        public Trimming Trimming
        {
            get { return _trimming; }
            set { _trimming = value; _owner.OnChanged(); }
        }
    }

    /// <summary>Colours, font and text options of one painted element.</summary>
    public class AppearanceObject
    {
        private Color _backColor = Color.Empty;
        private Color _foreColor = Color.Empty;
        private Font _font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        /// <summary>Raised when a value changes, so that the owning control can show it.</summary>
        public event EventHandler Changed;

        public Color BackColor
        {
            get { return _backColor; }
            // Setting BackColor in this stub leaves Options.UseBackColor as it was, while
            // DevExpress switches it on; the same holds for ForeColor and Font with UseForeColor
            // and UseFont.
            set { _backColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; OnChanged(); }
        }

        /// <summary>The font set, else the default font of controls.</summary>
        public Font Font
        {
            get { return _font ?? Control.DefaultFont; }
            set { _font = value; OnChanged(); }
        }

        public AppearanceOptions Options { get; }

        public TextOptions TextOptions { get; }

        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            if (TextOptions.HAlignment == HorzAlignment.Center) format.Alignment = StringAlignment.Center;
            if (TextOptions.WordWrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            if (TextOptions.Trimming == Trimming.EllipsisCharacter) format.Trimming = StringTrimming.EllipsisCharacter;
            return format;
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Drawing surface handed to custom draw events.</summary>
    public class GraphicsCache
    {
        private readonly Graphics _graphics;

        public GraphicsCache(Graphics graphics)
        {
            _graphics = graphics;
        }

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            _graphics.FillRectangle(brush, rect);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat format)
        {
            _graphics.DrawString(text, font, brush, rect, format);
        }
    }

    /// <summary>Serialized image list of an ImageCollection (resource data).</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
    }

    /// <summary>Images of an ImageCollection. The stand-in's art is blank: names are taken, no image is kept.</summary>
    public class ImageCollectionImages
    {
        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, where it gives the image at the index its
        /// key name.
        /// </summary>
        public void SetKeyName(int index, string name)
        {
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public ImageCollectionStreamer ImageStream { get; set; }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        /// <summary>The text of all items, one per line.</summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, Items.Select(i => i.Text));
        }
    }

    public class ToolTipControlInfo
    {
        /// <summary>
        /// The object argument is dropped in this stub, while DevExpress keeps it as the info's
        /// Object.
        /// </summary>
        public ToolTipControlInfo(object obj, string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl)
        {
            SelectedControl = selectedControl;
        }

        public Control SelectedControl { get; }

        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks its handlers for the tip of a control when the mouse rests on it.</summary>
    public class ToolTipController
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Shows this controller's tips for the control (called by the controls that take a ToolTipController).</summary>
        public void Attach(Control control)
        {
            control.MouseHover += (s, e) =>
            {
                var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control);
                GetActiveObjectInfo?.Invoke(this, args);
                _toolTip.SetToolTip(control, args.Info?.Text);
            };
        }
    }

    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController(IContainer container)
        {
            container?.Add(this);
        }

        public ToolTipController DefaultController { get; } = new ToolTipController();

        /// <summary>
        /// Empty in this stub, so no HTML setting reaches the control, unlike DevExpress, which
        /// applies it to that control's tips.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value)
        {
        }
    }
}
