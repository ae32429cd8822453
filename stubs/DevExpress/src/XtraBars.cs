// Stand-in for the DevExpress WinForms bar manager, its bars and items, and the alert control
// (outside code, not available here): only the members this product calls, written from its
// calls. Each bar shows as a plain ToolStrip in the bar dock control on its side (else on the
// form); a click on an item raises ItemClick. Art is left out.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Top,
        Bottom
    }

    public enum BarCanDockStyle
    {
        Top,
        Bottom
    }

    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionGlyph
    }

    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public enum BarLinkUserDefines
    {
        None,
        Width
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>One item of a bar; every ToolStrip entry made for it shows its current state.</summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> _links = new List<ToolStripItem>();
        private string _caption = "";
        private bool _enabled = true;
        private BarItemVisibility _visibility;

        public event ItemClickEventHandler ItemClick;

        public int Id { get; set; }
        public string Name { get; set; }
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        /// <summary>
        /// Stored but never read in this stub; in DevExpress it decides whether a link shows its
        /// caption, its image or both.
        /// </summary>
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public SuperToolTip SuperTip { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? ""; UpdateLinks(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; UpdateLinks(); }
        }

        public BarItemVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; UpdateLinks(); }
        }

        /// <summary>Clicks the item as the user does.</summary>
        public virtual void PerformClick()
        {
            if (_enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        internal void AddLinks(ToolStrip strip, LinkPersistInfo info)
        {
            if (info.BeginGroup) strip.Items.Add(new ToolStripSeparator());
            foreach (ToolStripItem link in CreateLinks(info))
            {
                _links.Add(link);
                strip.Items.Add(link);
            }
            UpdateLinks();
        }

        internal virtual IEnumerable<ToolStripItem> CreateLinks(LinkPersistInfo info)
        {
            ToolStripButton button = new ToolStripButton();
            button.Click += (s, e) => PerformClick();
            yield return button;
        }

        protected void UpdateLinks()
        {
            foreach (ToolStripItem link in _links) UpdateLink(link);
        }

        internal virtual void UpdateLink(ToolStripItem link)
        {
            if (!(link is ToolStripControlHost)) link.Text = _caption;
            link.Enabled = _enabled;
            link.Visible = _visibility != BarItemVisibility.Never;
            link.ToolTipText = SuperTip?.ToString();
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; UpdateLinks(); }
        }

        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        /// <summary>A click turns the check state over first, then raises ItemClick.</summary>
        public override void PerformClick()
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.PerformClick();
        }

        internal override void UpdateLink(ToolStripItem link)
        {
            base.UpdateLink(link);
            if (link is ToolStripButton button) button.Checked = _checked;
        }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// The label made here raises no ItemClick when clicked, unlike a static item in
        /// DevExpress, which raises ItemClick on a click.
        /// </summary>
        internal override IEnumerable<ToolStripItem> CreateLinks(LinkPersistInfo info)
        {
            yield return new ToolStripLabel();
        }
    }

    /// <summary>
    /// An editor in a bar: its caption and its value, in a drop-down list for a combo box item and
    /// in a box (Mono draws no text box in a bar) with a button for a button edit item. As with an editor the user
    /// opens, a user's choice (not a value set by code) raises the repository item's
    /// SelectedIndexChanged or ButtonClick, with an editor of the item as sender.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;
        private ToolStripComboBox _combo;
        private ToolStripLabel _text;
        private ToolStripButton _button;

        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;

        public object EditValue
        {
            get { return _editValue; }
            set { _editValue = value; UpdateLinks(); }
        }

        internal override IEnumerable<ToolStripItem> CreateLinks(LinkPersistInfo info)
        {
            int width = info.UserDefines == BarLinkUserDefines.Width ? info.Width : EditWidth;
            if (Caption.Length > 0) yield return new ToolStripLabel();
            if (Edit is RepositoryItemComboBox comboItem)
            {
                _combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = width };
                _combo.DropDown += (s, e) => UpdateLinks();
                _combo.ComboBox.SelectionChangeCommitted += (s, e) => OnUserChoice(comboItem, _combo.SelectedItem);
                yield return _combo;
                yield break;
            }
            _text = new ToolStripLabel { AutoSize = false, Width = width, TextAlign = System.Drawing.ContentAlignment.MiddleLeft, BackColor = System.Drawing.SystemColors.Window };
            yield return _text;
            if (Edit is RepositoryItemButtonEdit buttonItem)
            {
                _button = new ToolStripButton();
                _button.Click += (s, e) => OnButtonPressed(buttonItem);
                yield return _button;
            }
        }

        internal override void UpdateLink(ToolStripItem link)
        {
            base.UpdateLink(link);
            if (link == _combo)
            {
                RepositoryItemComboBox comboItem = (RepositoryItemComboBox)Edit;
                _combo.Items.Clear();
                _combo.Items.AddRange(comboItem.Items.ToArray());
                _combo.SelectedIndex = comboItem.Items.IndexOf(_editValue);
            }
            else if (link == _text)
            {
                _text.Text = Convert.ToString(_editValue);
            }
            else if (link == _button)
            {
                _button.Text = "...";
            }
        }

        private void OnUserChoice(RepositoryItemComboBox comboItem, object value)
        {
            if (Equals(_editValue, value)) return;
            _editValue = value;
            using (BaseEdit editor = comboItem.CreateEditor())
            {
                editor.EditValue = value;
            }
        }

        private void OnButtonPressed(RepositoryItemButtonEdit buttonItem)
        {
            using (BaseEdit editor = buttonItem.CreateEditor())
            {
                editor.EditValue = _editValue;
                buttonItem.RaiseButtonClick(editor, new ButtonPressedEventArgs(buttonItem.Buttons.FirstOrDefault() ?? new EditorButton()));
            }
        }
    }

    /// <summary>How an item is placed in a bar.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        /// <summary>
        /// caption, mostRecentlyUsed and visible are dropped in this stub and only width is kept;
        /// DevExpress keeps each of them in the matching LinkPersistInfo property.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
            : this(item, beginGroup)
        {
            UserDefines = userDefines;
            Width = width;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarLinkUserDefines UserDefines { get; }
        public int Width { get; }
    }

    public class OptionsBar
    {
        public bool AllowDelete { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowRename { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public OptionsBar OptionsBar { get; } = new OptionsBar();

        internal ToolStrip ToolStrip { get; set; }
    }

    /// <summary>The area on one side of the form that holds the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private Control _form;
        private bool _initializing;

        public BarManager()
        {
        }

        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object Images { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// These three flags are stored but never read in this stub, whereas DevExpress uses them
        /// to allow the customization window, the quick customization button and the toolbars
        /// pop-up menu.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;

        /// <summary>The form or user control the bars are shown on.</summary>
        public Control Form
        {
            get { return _form; }
            set
            {
                _form = value;
                if (!_initializing) ShowBars();
            }
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            ShowBars();
        }

        private void ShowBars()
        {
            if (_form == null) return;
            foreach (Bar bar in Bars.Where(b => b.ToolStrip == null))
            {
                ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Text = bar.Text };
                foreach (LinkPersistInfo info in bar.LinksPersistInfo) info.Item.AddLinks(strip, info);
                bar.ToolStrip = strip;
                DockStyle dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                BarDockControl dockControl = DockControls.FirstOrDefault(d => d.Dock == dock);
                strip.Dock = dock;
                if (dockControl == null)
                {
                    _form.Controls.Add(strip);
                    continue;
                }
                dockControl.Controls.Add(strip);
                dockControl.Height = dockControl.Controls.Cast<Control>().Sum(c => c.PreferredSize.Height);
            }
        }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>Shows short notes in a small window; the product makes one but shows no note.</summary>
    public class AlertControl : Component
    {
        public AlertControl(IContainer container)
        {
            container?.Add(this);
        }
    }
}
