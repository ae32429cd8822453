// Stand-in for DevExpress WinForms editors (DevExpress.XtraEditors; outside code, not available
// here): only the members this product calls. The text editors are text boxes, so they show,
// take input and raise Validating, KeyDown and Click as Windows Forms controls do; ErrorText is
// shown through an ErrorProvider. Drop-down editors open their list in a drop-down window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Base of the editors: a text box with an edit value, its repository item as settings and an error text.</summary>
    public class BaseEdit : TextBox
    {
        private readonly RepositoryItem _properties;
        private ErrorProvider _errorProvider;
        private string _errorText = "";
        private object _editValue;
        private bool _settingEditValue;
        private int _settingText;
        private bool _cellReadOnly;

        protected internal BaseEdit(RepositoryItem properties)
        {
            _properties = properties;
            _properties.Changed += OnPropertiesChanged;
        }

        public RepositoryItem Properties
        {
            get { return _properties; }
        }

        public event EventHandler EditValueChanged;

        /// <summary>The value; typing sets it from the text, setting it shows its text.</summary>
        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                _settingEditValue = true;
                try
                {
                    base.Text = FormatValue(value);
                }
                finally
                {
                    _settingEditValue = false;
                }
                OnEditValueChanged();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                _settingText++;
                try
                {
                    base.Text = value;
                }
                finally
                {
                    _settingText--;
                }
            }
        }

        /// <summary>True once the user changed the value.</summary>
        public bool IsModified { get; set; }

        /// <summary>Shown to the user beside the editor; cleared when the value changes.</summary>
        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                _errorText = value ?? "";
                if (_errorProvider == null && _errorText.Length == 0) return;
                if (_errorProvider == null) _errorProvider = new ErrorProvider();
                _errorProvider.SetError(this, _errorText);
            }
        }

        /// <summary>Validates a modified value: raises Validating and, unless cancelled, Validated.</summary>
        public bool DoValidate()
        {
            if (!IsModified) return true;
            var e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel) return false;
            OnValidated(EventArgs.Empty);
            return true;
        }

        /// <summary>A vertical grid cell set read-only (the shared repository item stays as it is).</summary>
        internal bool CellReadOnly
        {
            get { return _cellReadOnly; }
            set { _cellReadOnly = value; ApplyProperties(); }
        }

        protected virtual string FormatValue(object value)
        {
            return Convert.ToString(value);
        }

        protected virtual object ParseText(string text)
        {
            return text;
        }

        protected virtual void OnEditValueChanged()
        {
            ErrorText = "";
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_settingEditValue) return;
            if (_settingText == 0) IsModified = true;
            _editValue = ParseText(base.Text);
            OnEditValueChanged();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var textProperties = _properties as RepositoryItemTextEdit;
            // Only digits and control keys pass a numeric mask here, so a sign or decimal
            // separator cannot be typed; the DevExpress numeric mask accepts what its EditMask
            // allows, such as decimals for n2.
            if (textProperties != null && textProperties.Mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ApplyProperties();
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            ApplyProperties();
        }

        /// <summary>Shows the repository item's settings.</summary>
        protected virtual void ApplyProperties()
        {
            var textProperties = _properties as RepositoryItemTextEdit;
            ReadOnly = _properties.ReadOnly || _cellReadOnly;
            TabStop = _properties.AllowFocused;
            if (textProperties != null) PasswordChar = textProperties.PasswordChar;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _properties.Changed -= OnPropertiesChanged;
                _errorProvider?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItemTextEdit())
        {
        }

        protected internal TextEdit(RepositoryItemTextEdit properties) : base(properties)
        {
            ApplyProperties();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }

        /// <summary>
        /// MenuManager is only kept, so the memo shows the standard text box menu rather than one
        /// from the given manager as in DevExpress.
        /// </summary>
        public object MenuManager { get; set; }
    }

    /// <summary>A text editor with buttons at its right edge.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> _buttonControls = new List<Button>();

        public ButtonEdit() : this(new RepositoryItemButtonEdit())
        {
        }

        protected internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>The buttons shown when the collection is empty.</summary>
        protected virtual IEnumerable<EditorButton> DefaultButtons
        {
            get { return Enumerable.Empty<EditorButton>(); }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Properties.TextEditStyle != TextEditStyles.Standard) ReadOnly = true;
            foreach (var control in _buttonControls)
            {
                Controls.Remove(control);
                control.Dispose();
            }
            _buttonControls.Clear();
            var buttons = Properties.Buttons.Count > 0 ? Properties.Buttons : DefaultButtons;
            foreach (var button in buttons)
            {
                var editorButton = button;
                var glyph = editorButton.Kind == ButtonPredefines.Combo ? "\u25BE" : "...";
                var control = new Button
                {
                    Dock = DockStyle.Right,
                    Width = 20,
                    FlatStyle = FlatStyle.Flat,
                    Cursor = Cursors.Default,
                    TabStop = false,
                    Enabled = !(Properties.ReadOnly || CellReadOnly)
                };
                control.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, glyph, Font, control.ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                control.Click += (s, e) => OnButtonClick(editorButton);
                _buttonControls.Add(control);
                Controls.Add(control);
            }
        }

        protected virtual void OnButtonClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }

    /// <summary>A button editor whose combo button (or F4) opens a drop-down window.</summary>
    public abstract class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown _dropDown;

        protected internal PopupBaseEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
        }

        internal void ShowPopup()
        {
            if (Properties.ReadOnly || CellReadOnly || _dropDown != null) return;
            var content = CreatePopupControl();
            var host = new ToolStripControlHost(content) { AutoSize = false, Size = content.Size, Margin = Padding.Empty, Padding = Padding.Empty };
            _dropDown = new ToolStripDropDown { Padding = Padding.Empty, Font = Font };
            _dropDown.Items.Add(host);
            _dropDown.Closed += (s, e) =>
            {
                // Not disposed here: Mono's message loop may still ask the closed drop-down for its handle.
                _dropDown = null;
                OnPopupClosed();
            };
            _dropDown.Show(this, new Point(0, Height));
        }

        internal void ClosePopup()
        {
            _dropDown?.Close();
        }

        protected abstract Control CreatePopupControl();

        protected virtual void OnPopupClosed()
        {
        }

        /// <summary>Sets a value the user picked.</summary>
        protected void AcceptUserValue(object value)
        {
            EditValue = value;
            IsModified = true;
        }

        protected override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo)
            {
                ShowPopup();
            }
            else
            {
                base.OnButtonClick(button);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))) ShowPopup();
        }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        private int _selectedIndex = -1;
        private object _pickedValue;
        private bool _picked;

        public ComboBoxEdit() : this(new RepositoryItemComboBox())
        {
        }

        protected internal ComboBoxEdit(RepositoryItemComboBox properties) : base(properties)
        {
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { return SelectedIndex >= 0 ? Properties.Items[SelectedIndex] : null; }
        }

        protected override IEnumerable<EditorButton> DefaultButtons
        {
            get { return new[] { new EditorButton(ButtonPredefines.Combo) }; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedIndex != _selectedIndex)
            {
                _selectedIndex = SelectedIndex;
                Properties.RaiseSelectedIndexChanged(this);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor) ShowPopup();
        }

        protected override Control CreatePopupControl()
        {
            _picked = false;
            var list = new ListBox { DrawMode = DrawMode.OwnerDrawFixed, IntegralHeight = false, Width = Math.Max(Width, 80), Font = Font };
            // Shows up to ten rows, whereas the DevExpress combo box shows DropDownRows rows,
            // seven by default.
            list.Height = Math.Max(1, Math.Min(Properties.Items.Count, 10)) * list.ItemHeight + 4;
            list.Items.AddRange(Properties.Items.ToArray());
            list.SelectedIndex = SelectedIndex;
            list.DrawItem += (s, e) => DrawListItem(list, e);
            list.MouseClick += (s, e) =>
            {
                if (list.SelectedIndex < 0) return;
                _picked = true;
                _pickedValue = list.SelectedItem;
                ClosePopup();
            };
            list.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Return || list.SelectedIndex < 0) return;
                _picked = true;
                _pickedValue = list.SelectedItem;
                ClosePopup();
            };
            return list;
        }

        protected override void OnPopupClosed()
        {
            var e = new CloseUpEventArgs(_picked ? _pickedValue : EditValue);
            Properties.RaiseCloseUp(this, e);
            if (_picked) AcceptUserValue(e.Value);
        }

        private void DrawListItem(ListBox list, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            var item = list.Items[e.Index];
            var appearance = new AppearanceObject { Font = e.Font, ForeColor = e.ForeColor, BackColor = e.BackColor };
            var args = new ListBoxDrawItemEventArgs(new GraphicsCache(e.Graphics), item, e.Bounds, e.State, appearance);
            Properties.RaiseDrawItem(this, args);
            if (args.Handled) return;
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, Convert.ToString(item), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        public DateEdit() : this(new RepositoryItemDateEdit())
        {
        }

        protected internal DateEdit(RepositoryItemDateEdit properties) : base(properties)
        {
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        protected override string FormatValue(object value)
        {
            var format = Properties.DisplayFormat.FormatString ?? Properties.Mask.EditMask ?? "d";
            return value is DateTime ? ((DateTime)value).ToString(format) : base.FormatValue(value);
        }

        protected override object ParseText(string text)
        {
            DateTime date;
            // Text is parsed in the current culture without the display format or mask, and text
            // that does not parse gives a null value; the DevExpress date mask keeps such text
            // from being typed.
            return DateTime.TryParse(text, out date) ? (object)date : null;
        }

        protected override Control CreatePopupControl()
        {
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime) calendar.SetDate((DateTime)EditValue);
            calendar.DateSelected += (s, e) =>
            {
                AcceptUserValue(e.Start);
                ClosePopup();
            };
            return calendar;
        }
    }

    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        public CheckedComboBoxEdit() : this(new RepositoryItemCheckedComboBoxEdit())
        {
        }

        protected internal CheckedComboBoxEdit(RepositoryItemCheckedComboBoxEdit properties) : base(properties)
        {
        }

        public new RepositoryItemCheckedComboBoxEdit Properties
        {
            get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; }
        }

        protected override IEnumerable<EditorButton> DefaultButtons
        {
            get { return new[] { new EditorButton(ButtonPredefines.Combo) }; }
        }

        protected override Control CreatePopupControl()
        {
            var list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, Width = Math.Max(Width, 80), Font = Font };
            list.Height = Math.Max(1, Math.Min(Properties.Items.Count, 10)) * list.ItemHeight + 4;
            // Checks come from the shared Items, not from EditValue, and each check sets the value
            // at once. Setting EditValue in code leaves the checks as they were, whereas
            // DevExpress checks the items the value names.
            foreach (var item in Properties.Items) list.Items.Add(item.Value, item.Checked);
            list.ItemCheck += (s, e) =>
            {
                Properties.Items[e.Index].Checked = e.NewValue == CheckState.Checked;
                AcceptUserValue(Properties.GetCheckedItems());
            };
            return list;
        }
    }

    /// <summary>A check box with its caption in Properties.</summary>
    public class CheckEdit : CheckBox
    {
        private SuperToolTip _superTip;
        private ToolTip _toolTip;

        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit();
            Properties.Changed += (s, e) =>
            {
                Text = Properties.Caption;
                AutoCheck = !Properties.ReadOnly;
            };
        }

        public RepositoryItemCheckEdit Properties { get; }

        public SuperToolTip SuperTip
        {
            get { return _superTip; }
            set
            {
                _superTip = value;
                if (_toolTip == null) _toolTip = new ToolTip();
                // A plain tool tip shows the super tip's ToString text, whereas DevExpress draws
                // the super tip's title and items.
                _toolTip.SetToolTip(this, value?.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(GraphicsCache cache, object item, Rectangle bounds, DrawItemState state, AppearanceObject appearance)
        {
            Cache = cache;
            Item = item;
            Bounds = bounds;
            State = state;
            Appearance = appearance;
        }

        public GraphicsCache Cache { get; }

        public object Item { get; }

        public Rectangle Bounds { get; }

        public DrawItemState State { get; }

        public AppearanceObject Appearance { get; }

        public bool Handled { get; set; }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}
