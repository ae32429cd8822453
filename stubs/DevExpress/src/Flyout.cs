// Stand-in for the DevExpress flyout panel with its beak popup and button panel, the button panel
// buttons, the docking button style and the built-in image cache (outside code, not available
// here): only the members this product calls, written from its calls. The flyout shows itself in
// a borderless popup window above the target; art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.ButtonsPanelControl;

namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnchor
    {
        Bottom
    }

    public enum BeakPanelBeakLocation
    {
        Bottom
    }

    public class FlyoutPanelOptions
    {
        public PopupToolWindowAnchor AnchorType { get; set; }
    }

    public class FlyoutPanelBeakPanelOptions
    {
        public BeakPanelBeakLocation BeakLocation { get; set; }
        /// <summary>
        /// Only stored in this stub: nothing here closes the popup on a click outside it, whereas
        /// the DevExpress beak panel closes when this is true.
        /// </summary>
        public bool CloseOnOuterClick { get; set; } = true;
    }

    public class FlyoutPanelButtonOptions
    {
        public BaseButtonCollection Buttons { get; } = new BaseButtonCollection();
        public object Images { get; set; }
        public bool ShowButtonPanel { get; set; }
    }

    public class FlyoutPanelButtonClickEventArgs : EventArgs
    {
        public FlyoutPanelButtonClickEventArgs(IBaseButton button)
        {
            Button = button;
        }

        public IBaseButton Button { get; }
    }

    /// <summary>
    /// A panel shown as a popup bubble pointing at a target rectangle (screen coordinates). With
    /// ShowButtonPanel its buttons sit in a row at the top; a click raises ButtonClick.
    /// </summary>
    public class FlyoutPanel : Panel
    {
        private Form _popup;
        private FlowLayoutPanel _buttonRow;

        public Control OwnerControl { get; set; }
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public FlyoutPanelBeakPanelOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakPanelOptions();
        public FlyoutPanelButtonOptions OptionsButtonPanel { get; } = new FlyoutPanelButtonOptions();

        public event EventHandler<FlyoutPanelButtonClickEventArgs> ButtonClick;

        public bool IsPopupOpen
        {
            get { return _popup != null && _popup.Visible; }
        }

        public void ShowBeakForm(Rectangle target, Point offset, bool immediate, Control owner)
        {
            if (_popup == null)
            {
                _popup = new Form
                {
                    FormBorderStyle = FormBorderStyle.None,
                    BackColor = SystemColors.Info,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.Manual
                };
                Location = Point.Empty;
                _popup.Controls.Add(this);
            }
            if (_buttonRow == null && OptionsButtonPanel.ShowButtonPanel)
            {
                CreateButtonRow();
            }

            // The beak points down at the target, so the bubble sits above it, centred.
            _popup.ClientSize = Size;
            _popup.Location = new Point(target.X + (target.Width - Width) / 2 + offset.X, target.Y - Height + offset.Y);
            _popup.Owner = owner?.FindForm();
            _popup.Show();
        }

        public void HideBeakForm(bool immediate)
        {
            _popup?.Hide();
        }

        private void CreateButtonRow()
        {
            _buttonRow = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft,
                Location = Point.Empty,
                Size = new Size(Width, 28),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            // Right to left: the last button stands rightmost.
            for (var i = OptionsButtonPanel.Buttons.Count - 1; i >= 0; i--)
            {
                var button = OptionsButtonPanel.Buttons[i];
                var properties = button.Properties;
                var control = new Button
                {
                    Text = properties.Caption,
                    Image = properties.ImageOptions?.Image,
                    AutoSize = true,
                    Enabled = properties.Enabled
                };
                properties.EnabledChanged = enabled => control.Enabled = enabled;
                control.Click += (s, e) => ButtonClick?.Invoke(this, new FlyoutPanelButtonClickEventArgs(button));
                _buttonRow.Controls.Add(control);
            }
            Controls.Add(_buttonRow);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _popup != null)
            {
                var popup = _popup;
                _popup = null;
                popup.Controls.Remove(this);
                popup.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public class BaseButtonProperties
    {
        private bool _enabled;

        public string Caption { get; set; }
        public ButtonImageOptions ImageOptions { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                EnabledChanged?.Invoke(value);
            }
        }

        internal Action<bool> EnabledChanged;
    }

    public interface IBaseButton
    {
        BaseButtonProperties Properties { get; }
        object Tag { get; }
    }

    public class BaseButtonCollection : List<IBaseButton>
    {
        /// <summary>The button with this caption, or null.</summary>
        public IBaseButton this[string caption]
        {
            get { return Find(b => b.Properties.Caption == caption); }
        }
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public class ButtonImageOptions
    {
        public Image Image { get; set; }
    }

    public class PeekFormButton : IBaseButton
    {
        /// <summary>
        /// Only caption, image options, enabled state and tag are kept; the stub drops the check
        /// state, style, tooltip and the other arguments, which the DevExpress button keeps as its
        /// properties.
        /// </summary>
        public PeekFormButton(string caption, bool isChecked, ButtonImageOptions imageOptions, ButtonStyle style, string toolTip,
            int groupIndex, bool isLeft, object superTip, bool enabled, bool changesParentWindowActivation, bool showButtonPanel, object tag)
        {
            Properties = new BaseButtonProperties { Caption = caption, ImageOptions = imageOptions, Enabled = enabled };
            Tag = tag;
        }

        public BaseButtonProperties Properties { get; }
        public object Tag { get; }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public enum ButtonStyle
    {
        PushButton
    }
}

namespace DevExpress.Images
{
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();

        /// <summary>Blank placeholder art of 16x16 pixels for any name.</summary>
        public Image GetImage(string name)
        {
            // The name is ignored here, unlike the DevExpress cache, which looks the name up among
            // its built-in images.
            return new Bitmap(16, 16);
        }
    }
}
