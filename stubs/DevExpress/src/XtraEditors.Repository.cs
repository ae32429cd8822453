// Stand-in for DevExpress WinForms repository items (DevExpress.XtraEditors.Repository: the
// settings an editor is built from, shared by grid cells and bar items; outside code, not
// available here): only the members this product calls, plus CreateEditor for the controls of
// the stand-in that show a repository item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;
        private bool _allowFocused = true;

        /// <summary>Raised when a setting that editors show changes.</summary>
        internal event EventHandler Changed;

        public string Name { get; set; }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; OnChanged(); }
        }

        public bool AllowFocused
        {
            get { return _allowFocused; }
            set { _allowFocused = value; OnChanged(); }
        }

        public bool AutoHeight { get; set; } = true;

        /// <summary>A new editor showing this item's settings (null where the stand-in has none).</summary>
        public virtual BaseEdit CreateEditor()
        {
            // Check box and progress bar items fall back to this null, whereas the DevExpress
            // CreateEditor gives an editor of the item's own kind.
            return null;
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            OnChanged();
        }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new int Add(RepositoryItem item)
        {
            base.Add(item);
            return Count - 1;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char _passwordChar;

        public MaskProperties Mask { get; } = new MaskProperties();

        public char PasswordChar
        {
            get { return _passwordChar; }
            set { _passwordChar = value; OnChanged(); }
        }

        public override BaseEdit CreateEditor()
        {
            return new TextEdit(this);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons.Changed += (s, e) => OnChanged();
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle
        {
            get { return _textEditStyle; }
            set { _textEditStyle = value; OnChanged(); }
        }

        /// <summary>Raised by every editor of this item when one of its buttons is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object editor, ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(editor, e);
        }

        public override BaseEdit CreateEditor()
        {
            return new ButtonEdit(this);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        /// <summary>
        /// This is only kept: no drop-down here can be resized by the user, as DevExpress allows
        /// when this is true.
        /// </summary>
        public bool PopupSizeable { get; set; }

        public event CloseUpEventHandler CloseUp;

        public event ListBoxDrawItemEventHandler DrawItem;

        public event EventHandler SelectedIndexChanged;

        internal void RaiseCloseUp(object editor, CloseUpEventArgs e)
        {
            CloseUp?.Invoke(editor, e);
        }

        internal void RaiseDrawItem(object editor, ListBoxDrawItemEventArgs e)
        {
            DrawItem?.Invoke(editor, e);
        }

        internal void RaiseSelectedIndexChanged(object editor)
        {
            SelectedIndexChanged?.Invoke(editor, EventArgs.Empty);
        }

        public override BaseEdit CreateEditor()
        {
            return new ComboBoxEdit(this);
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }

        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

        /// <summary>
        /// The Vista settings are only kept; the drop-down is a month calendar with no time
        /// editing, whatever VistaEditTime says.
        /// </summary>
        public DefaultBoolean VistaDisplayMode { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean VistaEditTime { get; set; } = DefaultBoolean.Default;

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public override BaseEdit CreateEditor()
        {
            return new DateEdit(this);
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

        /// <summary>
        /// This is only kept: the checked drop-down here has no close button.
        /// </summary>
        public bool ShowPopupCloseButton { get; set; } = true;

        public bool PopupSizeable { get; set; }

        /// <summary>The checked values as one text, separated by ", ".</summary>
        public object GetCheckedItems()
        {
            return Items.CheckedText();
        }

        public override BaseEdit CreateEditor()
        {
            return new CheckedComboBoxEdit(this);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; OnChanged(); }
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
    }
}
