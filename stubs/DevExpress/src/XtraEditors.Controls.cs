// Stand-in for DevExpress WinForms editor parts (DevExpress.XtraEditors.Controls: editor buttons,
// item collections, event args and style enums; outside code, not available here): only the
// members this product calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Ellipsis,
        Combo
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum BorderStyles
    {
        Default,
        NoBorder
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }

        public string ToolTip { get; set; }
    }

    /// <summary>
    /// Only adding and clearing raise Changed. Removing or replacing a button does not, so editors
    /// keep showing the old buttons, unlike DevExpress.
    /// </summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons) Add(button);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        /// <summary>
        /// Value is read-only here, so CloseUp handlers cannot change or refuse the pick, as the
        /// settable Value and AcceptValue of DevExpress allow.
        /// </summary>
        public CloseUpEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    /// <summary>Items of a combo box editor.</summary>
    public class ComboBoxItemCollection : List<object>
    {
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, bool isChecked)
        {
            Value = value;
            Checked = isChecked;
        }

        public object Value { get; }

        public bool Checked { get; set; }
    }

    /// <summary>Items of a checked combo box editor, each with its check state.</summary>
    public class CheckedListBoxItemCollection : List<CheckedListBoxItem>
    {
        public void Add(object value, bool isChecked)
        {
            Add(new CheckedListBoxItem(value, isChecked));
        }

        internal string CheckedText()
        {
            return string.Join(", ", this.Where(i => i.Checked).Select(i => Convert.ToString(i.Value)));
        }
    }
}
