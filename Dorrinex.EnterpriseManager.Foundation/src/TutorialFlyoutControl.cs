/*
 * Shows tutorial steps one at a time as hints in a DevExpress beak flyout attached to an owner
 * control. TutorialFlyoutControl is the flyout content: a label in a scrollable panel, with an
 * optional icon column, that raises ClickContent when the text area is clicked. FlyoutTutorial
 * wraps that control in a FlyoutPanel and adds prev, next and close header buttons according to
 * option flags. It routes button clicks, content clicks and ItemClicked calls into ShowNext,
 * ShowPrevious or hiding. Every display goes through ShowStep, which hides any open popup, sets
 * the step text, resizes the panel and reopens it at the step's location.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.ButtonsPanelControl;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    public class TutorialFlyoutControl : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelControlText;
        private PictureBox pictureBoxIcon;
        public ImageCollection imageCollectionGeneral;
        private PanelControl panelControlPic;
        private XtraScrollableControl xtraScrollableControlText;
        private PanelControl panelControlText;

        /// <summary>
        /// When showImage is false, the 38-pixel icon panel is hidden and its width is added to the
        /// label, so the text fills the freed space: the designer width of 211 becomes 249.
        /// </summary>
        public TutorialFlyoutControl(bool showImage)
        {
            this.InitializeComponent();

            if (!showImage)
            {
                var picPanelWith = this.panelControlPic.Width;
                this.panelControlPic.Visible = false;

                this.labelControlText.Width += picPanelWith;
            }
        }

        public void SetLabelText(string text)
        {
            this.labelControlText.Text = text;
        }

        /// <summary>
        /// The label autosizes vertically, so after SetLabelText this height follows the wrapped
        /// text: label bottom plus an 8-pixel margin. For example, a label at y=3 with height 13
        /// gives 3+13+8=24. The width is the control's current width.
        /// </summary>
        public Size GetControlSize()
        {
            return new Size(this.Width, this.labelControlText.Location.Y + this.labelControlText.Height + 8);
        }

        /// <summary>
        /// Raised by clicks on the text panel or on the label; clicks on the icon area do not raise
        /// it.
        /// </summary>
        public event EventHandler ClickContent;

        private void panelControlText_Click(object sender, EventArgs e)
        {
            ClickContent?.Invoke(this, EventArgs.Empty);
        }

        private void labelControlText_Click(object sender, EventArgs e)
        {
            ClickContent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TutorialFlyoutControl));
            this.labelControlText = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.imageCollectionGeneral = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControlPic = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableControlText = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControlText = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionGeneral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlPic)).BeginInit();
            this.panelControlPic.SuspendLayout();
            this.xtraScrollableControlText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlText)).BeginInit();
            this.panelControlText.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControlText
            // 
            this.labelControlText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlText.Location = new System.Drawing.Point(3, 3);
            this.labelControlText.Name = "labelControlText";
            this.labelControlText.Size = new System.Drawing.Size(211, 13);
            this.labelControlText.TabIndex = 0;
            this.labelControlText.Text = "TEXT";
            this.labelControlText.Click += new System.EventHandler(this.labelControlText_Click);
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIcon.Image")));
            this.pictureBoxIcon.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxIcon.TabIndex = 6;
            this.pictureBoxIcon.TabStop = false;
            // 
            // imageCollectionGeneral
            // 
            this.imageCollectionGeneral.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionGeneral.ImageStream")));
            this.imageCollectionGeneral.Images.SetKeyName(0, "Info.png");
            this.imageCollectionGeneral.Images.SetKeyName(1, "in-bearbeitung.png");
            this.imageCollectionGeneral.Images.SetKeyName(2, "Protokoll.png");
            this.imageCollectionGeneral.Images.SetKeyName(3, "Email.png");
            this.imageCollectionGeneral.Images.SetKeyName(4, "Abgerechnet.png");
            // 
            // panelControlPic
            // 
            this.panelControlPic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlPic.Controls.Add(this.pictureBoxIcon);
            this.panelControlPic.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControlPic.Location = new System.Drawing.Point(0, 0);
            this.panelControlPic.Name = "panelControlPic";
            this.panelControlPic.Size = new System.Drawing.Size(38, 45);
            this.panelControlPic.TabIndex = 0;
            // 
            // xtraScrollableControlText
            // 
            this.xtraScrollableControlText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraScrollableControlText.Controls.Add(this.labelControlText);
            this.xtraScrollableControlText.Location = new System.Drawing.Point(3, 3);
            this.xtraScrollableControlText.Name = "xtraScrollableControlText";
            this.xtraScrollableControlText.Size = new System.Drawing.Size(231, 32);
            this.xtraScrollableControlText.TabIndex = 3;
            // 
            // panelControlText
            // 
            this.panelControlText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlText.Controls.Add(this.xtraScrollableControlText);
            this.panelControlText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlText.Location = new System.Drawing.Point(38, 0);
            this.panelControlText.Name = "panelControlText";
            this.panelControlText.Size = new System.Drawing.Size(237, 45);
            this.panelControlText.TabIndex = 4;
            this.panelControlText.Click += new System.EventHandler(this.panelControlText_Click);
            // 
            // TutorialFlyoutControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panelControlText);
            this.Controls.Add(this.panelControlPic);
            this.MaximumSize = new System.Drawing.Size(275, 100);
            this.Name = "TutorialFlyoutControl";
            this.Size = new System.Drawing.Size(275, 45);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionGeneral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlPic)).EndInit();
            this.panelControlPic.ResumeLayout(false);
            this.xtraScrollableControlText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlText)).EndInit();
            this.panelControlText.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

    public class FlyoutTutorial
    {
        /// <summary>
        /// Values are bit flags and can be combined, e.g. ShowIcon | ShowPrevNext = 0x6; each is
        /// tested with HasFlag.
        /// </summary>
        [Flags]
        public enum FlyoutTutorialOptions
        {
            None = 0x0,
            OpenNextOnClose = 0x1,
            ShowIcon = 0x2,
            ShowPrevNext = 0x4
        }

        /// <summary>
        /// These strings serve as both button name and tag. PanelOnButtonClick matches on Tag and
        /// ShowStep looks buttons up by name, so both must stay equal.
        /// </summary>
        private const string closeName = "close";
        private const string prevName = "prev";
        private const string nextName = "next";

        /// <summary>
        /// Extra height for the header button bar: 32 when ShowPrevNext is set, otherwise 0. It is
        /// added to every panel height calculation.
        /// </summary>
        private int _buttonPanelSize;

        public Tutorial Tutorial { get; set; }
        public FlyoutPanel Panel { get; set; }
        public TutorialFlyoutControl FlyoutControl { get; set; }
        public FlyoutTutorialOptions Options { get; set; }
        
        public FlyoutTutorial(Control owner, Tutorial tutorial, FlyoutTutorialOptions options)
        {
            this.Tutorial = tutorial;
            this.Options = options;

            FlyoutControl = new TutorialFlyoutControl(this.Options.HasFlag(FlyoutTutorialOptions.ShowIcon))
            {
                Dock = DockStyle.Fill
            };

            Panel = new FlyoutPanel();

            // Both size events and moves lead to ReShowCurrent while the popup is open, so the
            // beak follows the owner.
            owner.SizeChanged += this.Owner_SizeChanged;
            owner.ClientSizeChanged += this.Owner_SizeChanged;
            owner.LocationChanged += this.OwnerOnLocationChanged;

            Panel.OwnerControl = owner;
            Panel.Options.AnchorType = PopupToolWindowAnchor.Bottom;
            Panel.OptionsBeakPanel.BeakLocation = BeakPanelBeakLocation.Bottom;
            Panel.OptionsBeakPanel.CloseOnOuterClick = false;

            var buttons =
                new System.Collections.Generic.List<IBaseButton>(3);

            var closeButtonImageOptions = new ButtonImageOptions();
            closeButtonImageOptions.Image = DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/close_16x16.png");

            var nextButtonImageOptions = new ButtonImageOptions();
            nextButtonImageOptions.Image = DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/pagenext_16x16.png");

            var prevButtonImageOptions = new ButtonImageOptions();
            prevButtonImageOptions.Image = DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/pageprev_16x16.png");

            // Prev is added whenever ShowPrevNext is set, but next only if the tutorial has a next
            // step at construction time. A missing next button is handled by ShowStep's null
            // lookup.
            if (this.Options.HasFlag(FlyoutTutorialOptions.ShowPrevNext))
            {
                buttons.Add(new PeekFormButton(prevName, false, prevButtonImageOptions, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, false, null, enabled: true, changesParentWindowActivation: false, showButtonPanel: true, tag: prevName));

                if (this.Tutorial.HasNext)
                {
                    buttons.Add(new PeekFormButton(nextName, false, nextButtonImageOptions, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, enabled: true, changesParentWindowActivation: false, showButtonPanel: true, tag: nextName));
                }
            }

            // Close is always added, but the bar is visible only with ShowPrevNext. Without that
            // flag, hiding happens through a content click or ItemClicked.
            buttons.Add(new PeekFormButton(closeName, false, closeButtonImageOptions, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, enabled: true, changesParentWindowActivation: false, showButtonPanel: true, tag: closeName));

            Panel.OptionsButtonPanel.Buttons.AddRange(buttons.ToArray());

            Panel.OptionsButtonPanel.Images = FlyoutControl.imageCollectionGeneral;
            Panel.OptionsButtonPanel.ShowButtonPanel = this.Options.HasFlag(FlyoutTutorialOptions.ShowPrevNext);

            Panel.Padding = new Padding(0, 30, 0, 0);

            this._buttonPanelSize = this.Options.HasFlag(FlyoutTutorialOptions.ShowPrevNext) ? 32 : 0;

            // Width is fixed at 275, matching the content control's maximum width. With
            // ShowPrevNext the start height is 32+45=77 and the maximum is 32+100=132; without it
            // they are 45 and 100.
            Panel.Size = new Size(275, this._buttonPanelSize + FlyoutControl.Height);
            Panel.MinimumSize = new Size(275, this._buttonPanelSize + FlyoutControl.Height);
            Panel.MaximumSize = new Size(275, this._buttonPanelSize + FlyoutControl.MaximumSize.Height);

            Panel.ButtonClick += this.PanelOnButtonClick;
            Panel.Controls.Add(FlyoutControl);

            this.FlyoutControl.ClickContent += this.FlyoutControlClickContent;
        }

        /// <summary>
        /// Without the button bar, clicking the text closes the hint. With the bar, text clicks do
        /// nothing and navigation goes through the buttons.
        /// </summary>
        private void FlyoutControlClickContent(object sender, EventArgs e)
        {
            if (!this.Options.HasFlag(FlyoutTutorialOptions.ShowPrevNext))
            {
                this.Panel.HideBeakForm(true);
            }
        }

        private void OwnerOnLocationChanged(object sender, EventArgs e)
        {
            if (this.Panel.IsPopupOpen)
            {
                this.ReShowCurrent();
            }
        }

        private void Owner_SizeChanged(object sender, EventArgs e)
        {
            if (this.Panel.IsPopupOpen)
            {
                this.ReShowCurrent();
            }
        }

        /// <summary>
        /// The three tag checks are independent. Close hides the popup and then, with
        /// OpenNextOnClose, advances to the next step.
        /// </summary>
        private void PanelOnButtonClick(object sender, FlyoutPanelButtonClickEventArgs args)
        {
            if (args.Button.Tag.Equals(closeName))
            {
                this.Panel.HideBeakForm(true);

                if (this.Options.HasFlag(FlyoutTutorialOptions.OpenNextOnClose))
                {
                    this.ShowNext();
                }
            }

            if (args.Button.Tag.Equals(nextName))
            {
                this.ShowNext();
            }

            if (args.Button.Tag.Equals(prevName))
            {
                this.ShowPrevious();
            }
        }

        /// <summary>
        /// ShowStep hides first, so re-showing an open popup closes it and reopens it at the
        /// current step's freshly computed location.
        /// </summary>
        public void ReShowCurrent()
        {
            this.ShowStep(this.Tutorial.Current);
        }

        /// <summary>
        /// The popup closes only when mousePosition lies inside the current step's show rectangle,
        /// so both must use the same coordinate space. The tutorial advances only if the caller
        /// passes showNext and OpenNextOnClose is set.
        /// </summary>
        public void ItemClicked(bool showNext, Point mousePosition)
        {
            if (this.Tutorial.Current.GetShowLocation().Contains(mousePosition))
            {
                this.Panel.HideBeakForm(true);

                if (showNext && this.Options.HasFlag(FlyoutTutorialOptions.OpenNextOnClose))
                {
                    this.ShowNext();
                }
            }
        }

        public void ShowNext()
        {
            this.ShowStep(this.Tutorial.Next());
        }

        public void ShowPrevious()
        {
            this.ShowStep(this.Tutorial.Previous());
        }

        /// <summary>
        /// The order matters: hide, measure, set the text, then measure again, because the label's
        /// autosized height is known only after the text changes.
        /// </summary>
        private void ShowStep(Tutorial.Step selectedStep)
        {
            if (this.Panel.IsPopupOpen)
            {
                this.Panel.HideBeakForm(true);
            }

            // A null step leaves the popup hidden, since any open one was closed above.
            if (selectedStep != null)
            {
                var originalControlSize = this.FlyoutControl.GetControlSize();
                this.FlyoutControl.SetLabelText(selectedStep.Text);

                // New client height is button bar + control height + 8. For example, with
                // ShowPrevNext and a label at y=3 with height 26: 3+26+8=37, then 32+37+8=77. The
                // panel's MaximumSize still caps the result.
                if (originalControlSize.Height > 0)
                {
                    var newControlSize = this.FlyoutControl.GetControlSize();

                    this.Panel.ClientSize = new Size(this.Panel.Width, this._buttonPanelSize + newControlSize.Height + 8);
                }

                // The third argument is true only when the step being shown is the tutorial's
                // Current step.
                this.Panel.ShowBeakForm(selectedStep.GetShowLocation(), new Point(0, 0), selectedStep == this.Tutorial.Current, this.Panel.OwnerControl);

                // The lookup by name returns null for buttons never added, such as next when no
                // next step existed at construction, or both when ShowPrevNext is off. The enabled
                // states are refreshed from HasNext and HasPrevious after each show.
                if (this.Panel.OptionsButtonPanel.Buttons[nextName] != null)
                {
                    this.Panel.OptionsButtonPanel.Buttons[nextName].Properties.Enabled = this.Tutorial.HasNext;
                }

                if (this.Panel.OptionsButtonPanel.Buttons[prevName] != null)
                {
                    this.Panel.OptionsButtonPanel.Buttons[prevName].Properties.Enabled = this.Tutorial.HasPrevious;
                }
            }
        }

        /// <summary>
        /// The tutorial position is reset before its Current step is shown, so the display starts
        /// from the reset position.
        /// </summary>
        public void Restart()
        {
            this.Tutorial.Restart();
            this.ShowStep(this.Tutorial.Current);
        }
    }
}
