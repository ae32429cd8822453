/*
 * Shows one database entry in a dialog so it can be created, edited or only viewed, and writes the
 * accepted values back into Database. A constructor stores the entry and picks the mode, and
 * Initialize copies the entry into the editors and locks fields. The OK button, or Enter in most
 * editors, calls ValidateAndClose. It forces every editor through validation and reads the
 * ErrorText that the Validating handlers set. It then checks for a duplicate access path and for
 * objects.dat before saving into Database and closing with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.Plugin;
using System.IO;
using System.Linq;

namespace Dorrinex.EnterpriseManager.Foundation.UI
{
    /// <summary>
    /// Dialog for adding, editing or viewing one database entry. The editing constructor allows
    /// changes and the by-value one only shows them.
    /// </summary>
    public class AddDatabaseForm : XtraForm
    {
        private IContainer components;
        private LabelControl labelControl1;
        private TextEdit textEditName;
        private SimpleButton simpleButtonOk;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private TextEdit textEditServer;
        private ButtonEdit buttonEditServerPath;
        private ButtonEdit buttonEditAccessPath;
        private SimpleButton simpleButtonCancel;
        private LabelControl labelControl2;
        private TextEdit textEditPort;
        private LabelControl labelControl3;
        private ButtonEdit buttonEditDataPath;
        private LabelControl labelControl6;
        private TextEdit textEditCustomName;
        private LabelControl labelControl7;

        /// <summary>
        /// Null means a new entry is being added. ValidateAndClose then creates it, and after
        /// DialogResult.OK the caller reads the result from here.
        /// </summary>
        public DatenbankInfo Database
        {
            get; set;
        }

        /// <summary>
        /// True for the ref constructor and false for the by-value one. It decides whether the
        /// custom name can be edited and whether OK validates and saves at all.
        /// </summary>
        private bool _isEditable = true;

        /// <summary>
        /// A null database opens the dialog for a new entry, and Initialize then leaves every
        /// designer default in place.
        /// </summary>
        public AddDatabaseForm(ref DatenbankInfo database)
        {
            // Only the property is assigned, never the ref argument. Callers read a newly created
            // entry from Database.
            Database = database;
            InitializeComponent();

            // Must follow InitializeComponent, because Initialize writes into the editors that
            // InitializeComponent creates.
            Initialize();
        }

        /// <summary>
        /// Read-only view. The database must not be null, since the title below reads its
        /// CustomName.
        /// </summary>
        public AddDatabaseForm(DatenbankInfo database)
        {
            _isEditable = false;
            Database = database;
            InitializeComponent();

            Initialize();
            // OK closes without saving in this mode, so a separate Cancel would do nothing
            // different.
            this.simpleButtonCancel.Visible = false;
            // Set after Initialize, which would otherwise overwrite the title with the edit
            // caption.
            this.Text = "Datenbank \"" + database.CustomName + "\"";
        }

        /// <summary>
        /// With a null Database nothing is changed, so the form keeps the designer title "Datenbank
        /// hinzufügen", port 6001 and an access path of two backslashes.
        /// </summary>
        private void Initialize()
        {
            if (Database != null)
            {
                // Entries that are not custom, and read-only views, lock every field except the
                // display name.
                if (Database.IsCustom == false || _isEditable == false)
                {
                    this.textEditName.Enabled = false;
                    this.textEditServer.Enabled = false;
                    this.textEditPort.Enabled = false;
                    this.buttonEditServerPath.Enabled = false;
                    this.buttonEditAccessPath.Enabled = false;
                    this.buttonEditDataPath.Enabled = false;
                }
                // The display name stays editable in edit mode even for entries that are not
                // custom.
                this.textEditCustomName.Enabled = _isEditable;
                this.Text = "Datenbankeintrag bearbeiten";
                this.textEditCustomName.Text = Database.CustomName;
                this.textEditName.Text = Database.Name;
                // ServerName is stored as "server:port", e.g. "host:6001" gives "host" and "6001".
                // Without a colon the port field keeps its designer default of 6001.
                var serverAndPort = Database.ServerName.Split(':');
                this.textEditServer.Text = serverAndPort[0];
                if (serverAndPort.Length > 1)
                {
                    this.textEditPort.Text = serverAndPort[1];
                }
                // Paths are shown exactly as stored. UNC conversion happens only when saving.
                this.buttonEditServerPath.Text = Database.ServerPfad;
                this.buttonEditAccessPath.Text = Database.AccessPfad;
                this.buttonEditDataPath.Text = Database.DatenPfad;
            }
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            ValidateAndClose();
        }

        private void ValidateAndClose()
        {
            // A read-only view skips validation and saving and simply closes with OK.
            if(this._isEditable)
            {
                var ok = true;

                // Only direct children of the form are visited, and all editors are added directly
                // to Controls.
                foreach (var control in this.Controls)
                {
                    // Labels and buttons are skipped, and so are the editors' own values. A
                    // field's result is read from its ErrorText, which the Validating handlers
                    // fill.
                    if (control is TextEdit || control is ButtonEdit)
                    {
                        if (control is TextEdit)
                        {
                            ((TextEdit)control).IsModified = true;
                            ((TextEdit)control).DoValidate();
                        }
                        if (control is ButtonEdit)
                        {
                            ((ButtonEdit)control).IsModified = true;
                            ((ButtonEdit)control).DoValidate();
                        }
                        // Once a field fails, ok stays false, but the loop still validates every
                        // editor so each one shows its own error.
                        if (ok)
                        {
                            if (control is TextEdit && string.IsNullOrEmpty(((TextEdit)control).ErrorText) == false)
                            {
                                ok = false;
                            }
                            if (control is ButtonEdit && string.IsNullOrEmpty(((ButtonEdit)control).ErrorText) == false)
                            {
                                ok = false;
                            }
                        }
                    }
                }
                if (ok)
                {
                    // Forces the duplicate search below, because a brand-new entry has no stored
                    // access path to compare against.
                    bool isNew = false;
                    // New entries are always custom, so the server and path fields below are
                    // applied to them.
                    if (Database == null)
                    {
                        isNew = true;
                        Database = new DatenbankInfo();
                        Database.IsCustom = true;
                        Database.MainEntry = new DatenbankHaupteintrag();
                        Database.ToMainIndex = -1;
                    }

                    // Non-custom entries keep their server and path values, and only the display
                    // name is taken over.
                    if (Database.IsCustom)
                    {
                        // Rejoins the two fields in the form Initialize splits. An empty port
                        // gives "host:".
                        var serverName = string.Format("{0}:{1}", this.textEditServer.Text, this.textEditPort.Text);

                        // Each path is converted to UNC form when possible. An empty result falls
                        // back to the text as typed.
                        var uncPath = AppTools.GetUNCFromPath(this.buttonEditServerPath.Text);
                        // For example, if GetUNCFromPath returns an empty string for a path, the
                        // typed text such as a local folder is kept unchanged.
                        var serverPath = string.IsNullOrEmpty(uncPath) == false ? uncPath : this.buttonEditServerPath.Text;
                        uncPath = AppTools.GetUNCFromPath(this.buttonEditAccessPath.Text);
                        var newAccessPath = string.IsNullOrEmpty(uncPath) == false ? uncPath : this.buttonEditAccessPath.Text;
                        uncPath = AppTools.GetUNCFromPath(this.buttonEditDataPath.Text);
                        var dataPath = string.IsNullOrEmpty(uncPath) == false ? uncPath : this.buttonEditDataPath.Text;

                        // An entry being re-saved with its own access path (compared
                        // case-insensitively) would match itself, so the duplicate search runs
                        // only for new entries or changed paths.
                        if (isNew || newAccessPath.Equals(Database.AccessPfad, StringComparison.OrdinalIgnoreCase) == false)
                        {
                            // The search covers every known entry, including the one being edited.
                            // For example, changing "\\srv\db" to "\\SRV\DB" skips the search,
                            // because the two compare equal.
                            var exists = Framework.Application.Instance.AllDatabaseInfos.Where(x => x.AccessPfad.Equals(newAccessPath, StringComparison.OrdinalIgnoreCase)).ToList();
                            if(exists.Any())
                            {
                                // Only the first match's name is shown. Returning here keeps the
                                // dialog open, and an existing entry's fields remain unchanged.
                                StandardMessageBox.Show(this, $"Es existiert schon ein Eintrag der Datenbank mit Pfad \"{newAccessPath}\" unter dem Namen \"{exists.ElementAt(0).CustomName}\".", "Doppelter Eintrag", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, 0);
                                return;
                            }
                        }

                        //Prüfung ob Datei vorhanden
                        if(File.Exists(Path.Combine(newAccessPath, "objects.dat")) == false)
                        {
                            StandardMessageBox.Show(this, $"Es existiert keine Datenbankdatei \"objects.dat\" unter \"{newAccessPath}\".", "Fehlende Datenbankdatei", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, 0);
                            return;
                        }

                        // Assigned only once both checks pass, so a rejected attempt never
                        // half-updates an existing entry.
                        Database.Name = this.textEditName.Text;
                        Database.ServerName = serverName;
                        Database.ServerPfad = serverPath;
                        Database.AccessPfad = newAccessPath;
                        Database.DatenPfad = dataPath;
                    }

                    // Written for every entry, custom or not. It may be empty, since no Validating
                    // handler is bound to this editor.
                    Database.CustomName = this.textEditCustomName.Text;


                }
                else return;
            }
            // Read-only mode jumps straight here.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Shared by all three path editors. The editor receives the folder of the chosen .dat
        /// file, not the file itself.
        /// </summary>
        private void buttonEditServerPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The same handler is bound to the server path, access path and data path editors, so
            // the target editor comes from the sender.
            var buttonEdit = sender as ButtonEdit;
            if (buttonEdit != null)
            {
                var openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.Filter = "Datenbankdateien (*.dat)|*.dat";
                openFileDialog.CheckFileExists = true;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // For example, choosing "C:\db\objects.dat" stores "C:\db", which is the
                    // folder ValidateAndClose later searches for objects.dat.
                    buttonEdit.Text = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Shared by the name, server, port, server path and access path editors. Empty input is an
        /// error only for new or custom entries.
        /// </summary>
        private void textEditName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same as Database == null || Database.IsCustom. Non-custom entries have these fields
            // disabled and never get an error.
            if((Database != null && Database.IsCustom) || Database == null)
            {
                var textEdit = sender as TextEdit;
                if(textEdit != null)
                {
                    if (string.IsNullOrEmpty(textEdit.Text))
                    {
                        // e.Cancel stays false, so focus can still move. The error only stops
                        // ValidateAndClose.
                        textEdit.ErrorText = "Bitte angeben.";
                    }
                }
            }
        }

        /// <summary>
        /// Enter in any bound editor runs the same validation as the OK button.
        /// </summary>
        private void textEditName_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers it. The custom name and data path editors have no KeyDown
            // binding.
            if(e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                ValidateAndClose();
            }
        }

        /// <summary>
        /// An empty data path is accepted. The check applies whether or not the entry is custom.
        /// </summary>
        private void buttonEditDataPath_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(this.buttonEditDataPath.Text) == false)
            {
                if(this.buttonEditDataPath.Text.ToLower().Contains("$("))
                {
                    this.buttonEditDataPath.ErrorText = "Bitte keine Variablen verwenden.";
                }
                // Runs after the variable check, so its message wins when both apply.
                if(Path.IsPathRooted(this.buttonEditDataPath.Text) == false)
                {
                    // For example, "$(Base)\x" is not rooted, so this message replaces the
                    // variable one. "C:\$(x)" is rooted, so the variable message stays.
                    this.buttonEditDataPath.ErrorText = "Bitte absoluten Pfad eingeben.";
                }
            }
        }

        #region IDisposable

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #endregion

        /// <summary>
        /// Builds the layout and wires the events. The name, server, port, server path and access
        /// path editors share the empty-field validator and the Enter handler. The data path editor
        /// has its own validator, and the custom name editor has none. The port editor uses a
        /// numeric mask "d" with a default of 6001. Cancel returns DialogResult.Cancel and is also
        /// the form's CancelButton, so Escape closes the dialog the same way.
        /// </summary>
        private void InitializeComponent()
        {
            labelControl1 = new LabelControl();
            textEditName = new TextEdit();
            simpleButtonOk = new SimpleButton();
            labelControl4 = new LabelControl();
            labelControl5 = new LabelControl();
            textEditServer = new TextEdit();
            buttonEditServerPath = new ButtonEdit();
            buttonEditAccessPath = new ButtonEdit();
            simpleButtonCancel = new SimpleButton();
            labelControl2 = new LabelControl();
            textEditPort = new TextEdit();
            labelControl3 = new LabelControl();
            buttonEditDataPath = new ButtonEdit();
            labelControl6 = new LabelControl();
            textEditCustomName = new TextEdit();
            labelControl7 = new LabelControl();
            ((ISupportInitialize)textEditName.Properties).BeginInit();
            ((ISupportInitialize)textEditServer.Properties).BeginInit();
            ((ISupportInitialize)buttonEditServerPath.Properties).BeginInit();
            ((ISupportInitialize)buttonEditAccessPath.Properties).BeginInit();
            ((ISupportInitialize)textEditPort.Properties).BeginInit();
            ((ISupportInitialize)buttonEditDataPath.Properties).BeginInit();
            ((ISupportInitialize)textEditCustomName.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(14, 41);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(74, 13);
            labelControl1.TabIndex = 9;
            labelControl1.Text = "Interner Name:";
            // 
            // textEditName
            // 
            textEditName.EditValue = "";
            textEditName.Location = new System.Drawing.Point(114, 38);
            textEditName.Name = "textEditName";
            textEditName.Size = new System.Drawing.Size(244, 20);
            textEditName.TabIndex = 1;
            textEditName.KeyDown += new KeyEventHandler(textEditName_KeyDown);
            textEditName.Validating += textEditName_Validating;
            // 
            // simpleButtonOk
            // 
            simpleButtonOk.Location = new System.Drawing.Point(202, 194);
            simpleButtonOk.Name = "simpleButtonOk";
            simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            simpleButtonOk.TabIndex = 6;
            simpleButtonOk.Text = "OK";
            simpleButtonOk.Click += new System.EventHandler(simpleButtonOk_Click);
            // 
            // labelControl4
            // 
            labelControl4.Location = new System.Drawing.Point(14, 119);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(80, 13);
            labelControl4.TabIndex = 14;
            labelControl4.Text = "Pfad auf Server:";
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(13, 145);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(80, 13);
            labelControl5.TabIndex = 16;
            labelControl5.Text = "Pfad von außen:";
            // 
            // textEditServer
            // 
            textEditServer.EditValue = "";
            textEditServer.Location = new System.Drawing.Point(114, 64);
            textEditServer.Name = "textEditServer";
            textEditServer.Size = new System.Drawing.Size(244, 20);
            textEditServer.TabIndex = 2;
            textEditServer.KeyDown += new KeyEventHandler(textEditName_KeyDown);
            textEditServer.Validating += textEditName_Validating;
            // 
            // buttonEditServerPath
            // 
            buttonEditServerPath.Location = new System.Drawing.Point(114, 116);
            buttonEditServerPath.Name = "buttonEditServerPath";
            buttonEditServerPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            buttonEditServerPath.Size = new System.Drawing.Size(243, 20);
            buttonEditServerPath.TabIndex = 4;
            buttonEditServerPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(buttonEditServerPath_ButtonClick);
            buttonEditServerPath.KeyDown += new KeyEventHandler(textEditName_KeyDown);
            buttonEditServerPath.Validating += textEditName_Validating;
            // 
            // buttonEditAccessPath
            // 
            buttonEditAccessPath.EditValue = "\\\\";
            buttonEditAccessPath.Location = new System.Drawing.Point(114, 142);
            buttonEditAccessPath.Name = "buttonEditAccessPath";
            buttonEditAccessPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            buttonEditAccessPath.Size = new System.Drawing.Size(244, 20);
            buttonEditAccessPath.TabIndex = 5;
            buttonEditAccessPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(buttonEditServerPath_ButtonClick);
            buttonEditAccessPath.KeyDown += new KeyEventHandler(textEditName_KeyDown);
            buttonEditAccessPath.Validating += textEditName_Validating;
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.DialogResult = DialogResult.Cancel;
            simpleButtonCancel.Location = new System.Drawing.Point(283, 194);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            simpleButtonCancel.TabIndex = 7;
            simpleButtonCancel.Text = "Abbrechen";
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(13, 93);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(38, 13);
            labelControl2.TabIndex = 18;
            labelControl2.Text = "IP-Port:";
            // 
            // textEditPort
            // 
            textEditPort.EditValue = "6001";
            textEditPort.Location = new System.Drawing.Point(114, 90);
            textEditPort.Name = "textEditPort";
            textEditPort.Properties.Mask.EditMask = "d";
            textEditPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textEditPort.Size = new System.Drawing.Size(159, 20);
            textEditPort.TabIndex = 3;
            textEditPort.KeyDown += new KeyEventHandler(textEditName_KeyDown);
            textEditPort.Validating += textEditName_Validating;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Options.UseTextOptions = true;
            labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl3.Location = new System.Drawing.Point(13, 59);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(86, 28);
            labelControl3.TabIndex = 19;
            labelControl3.Text = "IP-Adresse oder Servername:";
            // 
            // buttonEditDataPath
            // 
            buttonEditDataPath.Location = new System.Drawing.Point(114, 168);
            buttonEditDataPath.Name = "buttonEditDataPath";
            buttonEditDataPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            buttonEditDataPath.Size = new System.Drawing.Size(243, 20);
            buttonEditDataPath.TabIndex = 20;
            buttonEditDataPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(buttonEditServerPath_ButtonClick);
            buttonEditDataPath.Validating += new CancelEventHandler(buttonEditDataPath_Validating);
            // 
            // labelControl6
            // 
            labelControl6.Location = new System.Drawing.Point(14, 171);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(55, 13);
            labelControl6.TabIndex = 21;
            labelControl6.Text = "Datenpfad:";
            // 
            // textEditCustomName
            // 
            textEditCustomName.Location = new System.Drawing.Point(114, 12);
            textEditCustomName.Name = "textEditCustomName";
            textEditCustomName.Size = new System.Drawing.Size(244, 20);
            textEditCustomName.TabIndex = 22;
            // 
            // labelControl7
            // 
            labelControl7.Location = new System.Drawing.Point(13, 15);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(95, 13);
            labelControl7.TabIndex = 23;
            labelControl7.Text = "Sprechender Name:";
            // 
            // AddDatabaseForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(370, 230);
            Controls.Add(labelControl7);
            Controls.Add(textEditCustomName);
            Controls.Add(buttonEditDataPath);
            Controls.Add(labelControl6);
            Controls.Add(labelControl3);
            Controls.Add(labelControl2);
            Controls.Add(textEditPort);
            Controls.Add(simpleButtonCancel);
            Controls.Add(buttonEditAccessPath);
            Controls.Add(buttonEditServerPath);
            Controls.Add(labelControl5);
            Controls.Add(textEditServer);
            Controls.Add(labelControl4);
            Controls.Add(labelControl1);
            Controls.Add(textEditName);
            Controls.Add(simpleButtonOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddDatabaseForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Datenbank hinzufügen";
            ((ISupportInitialize)textEditName.Properties).EndInit();
            ((ISupportInitialize)textEditServer.Properties).EndInit();
            ((ISupportInitialize)buttonEditServerPath.Properties).EndInit();
            ((ISupportInitialize)buttonEditAccessPath.Properties).EndInit();
            ((ISupportInitialize)textEditPort.Properties).EndInit();
            ((ISupportInitialize)buttonEditDataPath.Properties).EndInit();
            ((ISupportInitialize)textEditCustomName.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
