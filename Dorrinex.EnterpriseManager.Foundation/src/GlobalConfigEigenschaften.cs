/*
 * Edits a GlobalConfiguration in a dialog: general log paths, the dashboard flag, mail sending
 * settings, and read-only grids of databases and servers bound through ConfigBindingSource. The
 * constructor binds the configuration, copies its values into the editors and adapts the layout to
 * the GUI mode, then clears IsModified. Every editor change sets IsModified, which enables the
 * save button and makes closing ask whether to save. Save validates the mail editors through their
 * Validating handlers and writes the editor values back into Configuration and its MailConfig. It
 * then passes the log path and mail settings to Application.Instance.SetGlobalLogFileSettings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using Dorrinex.EnterpriseManager.Foundation.Framework;
using Dorrinex.EnterpriseManager.Foundation.LogManager;

using Dorrinex.EnterpriseManager.Foundation.Plugin;


using System.Net.Mail;

using Application = Dorrinex.EnterpriseManager.Foundation.Framework.Application;


namespace Dorrinex.EnterpriseManager.Foundation.UI
{
  /// <summary>
  /// Zeigt die Anwendung globaler Eigenschaften an.
  /// </summary>
  public partial class GlobalConfigEigenschaften : DevExpress.XtraEditors.XtraForm
  {
    #region Members

    // Membervariables
    bool            _isModified;
    /// <summary>
    /// Subfolder name that Save and the folder browser append to a chosen log path unless the path
    /// already contains it, compared case-insensitively.
    /// </summary>
    const string    _logFolder = "Protokolle_Global";

    #endregion
 

    #region Properties

    /// <summary>
    /// Globale Konfiguration
    /// </summary>
    public GlobalConfiguration Configuration { get; set; }

    /// <summary>
    /// True after any editor change until a Save whose mail settings pass validation; read by
    /// FormClosing and by the mail test button.
    /// </summary>
    public bool IsModified
    {
        get { return _isModified; }
        private set
        {
            _isModified = value;
            // Keeps the save button enabled exactly while there are unsaved changes.
            simpleButtonSave.Enabled = value;
        }
    }

    #endregion


    #region Construction/Deconstruction

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="configuration"></param>
    public GlobalConfigEigenschaften(GlobalConfiguration configuration)
    {
      InitializeComponent();

      Configuration = configuration;
      // Needs Configuration assigned first, since it becomes the data source of both grids.
      InitializeGrids();
      SetupControls();

      // Loading values in SetupControls fires the CheckedChanged and EditValueChanged handlers,
      // which set IsModified; this reset makes a freshly opened dialog count as unchanged.
      IsModified = false;
    }

    /// <summary>
    /// Shows or hides groups by GUI mode and extended mode, closes the gaps left by hidden groups,
    /// then copies the stored values into the editors.
    /// </summary>
    void SetupControls()
    {
      // falls das GUI als Host des Dashboards fungiert, einige Controls ausblenden
      if (Application.Instance.ModeManager.HostGuiMode == ModeManager.GuiMode.HostGui)
      {
        labelControlLogfilePfad.Visible = buttonEditLogFilePath.Visible = false;
        checkEditShowDashboard.Visible = false;
        // Server und Datenbankinfo vom Dashboard anzeigen
        gridControlServer.Visible = groupBoxDatenbanken.Visible = false;
        // Position der Parameter vom Protokollpfad anpassen
        labelControlDbPath.Location = labelControlLogfilePfad.Location;
        textEditDbLogPath.Location = buttonEditLogFilePath.Location;
        // Position und Ausdehnung der "Pfade"-Gruppe anpassen/verkürzen
        groupBoxPfade.ClientSize = new System.Drawing.Size(groupBoxPfade.ClientSize.Width, textEditDbLogPath.Location.Y + textEditDbLogPath.Height + 6);
        // The general group now ends 6 px below the moved path box, e.g. 20 + 20 + 6 = 46 with the
        // box at Y 20 and 20 high. In extended mode the mail group sits 3 px below that group and
        // the window ends 6 px under the mail group; otherwise the window ends 6 px under the
        // general group.
        if (Application.Instance.ModeManager.ExtendedMode)
        {
          groupBoxMail.Location = new System.Drawing.Point(groupBoxMail.Location.X, groupBoxPfade.Location.Y + groupBoxPfade.Height + 3);
          ClientSize = new System.Drawing.Size(Size.Width, groupBoxMail.Location.Y + groupBoxMail.Height + 6);
        }
        else
        {
          groupBoxMail.Visible = false;
          ClientSize = new System.Drawing.Size(Size.Width, groupBoxPfade.Location.Y + groupBoxPfade.Height + 6);
        }
      }
      else
      {
        // The log path is loaded only outside host mode. In host mode the log path editor stays
        // empty, so Save rejects it as not absolute and leaves LogFilePfad unchanged.
        buttonEditLogFilePath.EditValue = Configuration.LogFilePfad;

        // The groups below the hidden mail group move up by the distance between the databases
        // group and the mail group: with designer positions 577 − 157 = 420, databases moves to Y
        // 157 and servers from 751 to 331, and the window shrinks by the mail group height of 414.
        if (!Application.Instance.ModeManager.ExtendedMode)
        {
          groupBoxMail.Visible = false;
          // Gruppen verschieben damit der white space weg ist
          int offset = groupBoxDatenbanken.Location.Y - groupBoxMail.Location.Y;
          groupBoxDatenbanken.Location = new System.Drawing.Point(groupBoxDatenbanken.Location.X, groupBoxDatenbanken.Location.Y - offset);
          groupBoxServer.Location = new System.Drawing.Point(groupBoxServer.Location.X, groupBoxServer.Location.Y - offset);
          // Fenster in der Größe anpassen damit kein white space unten ist
          Size = new System.Drawing.Size(Size.Width, Size.Height-groupBoxMail.Height);
        }
      }
      textEditDbLogPath.Text = Configuration.DatabaseLogFilePath;
      // Loaded in host mode too, where it is hidden, so Save keeps the stored flag.
      checkEditShowDashboard.Checked = Configuration.ShowDashboard;

      

      // mail
      checkEditEnableMail.Checked = Configuration.MailConfig.Enabled;
      // Set explicitly because the checkbox handler runs only when the checked state actually
      // changes, so a flag that stays false would leave the panel enabled.
      panelControlMail.Enabled = checkEditEnableMail.Checked;
      checkEditMailForAllPlugins.Checked = Configuration.MailConfig.SendInAllPlugins;
      memoEditMailRecipients.Text = Configuration.MailConfig.Recipients;
      textEditMailSender.Text = Configuration.MailConfig.Sender;
      textEditMailserver.Text = Configuration.MailConfig.Host;
      textEditMailLogin.Text = Configuration.MailConfig.UserName;
      // Shown decrypted here; Save trims it and stores it again through SetAndEncryptPassword.
      textEditMailPassword.Text = Configuration.MailConfig.GetDecryptedPassword();
      checkEditMailSecure.Checked = Configuration.MailConfig.Spa;
      checkEditMailSsl.Checked = Configuration.MailConfig.Tls;
      // The port is set after the TLS checkbox, whose handler sets 587 or 25, so the loaded port is kept.
      textEditMailPort.Text = Configuration.MailConfig.Port.ToString();
      // The checkbox is set before the text because its handler clears the configuration-set box
      // when unchecked; loading the headers afterwards keeps them, and a non-blank value also
      // enables the box.
      checkEditMailAmazon.Checked = !string.IsNullOrWhiteSpace(Configuration.MailConfig.Headers);
      textEditMailAmazonConfigSet.Text = Configuration.MailConfig.Headers;
    }

    void InitializeGrids()
    {
      // Both grids read their rows through this source, via the DatenbankInfos and ServerInfos
      // members.
      ConfigBindingSource.DataSource = Configuration;
    }


    /// <summary>
    /// Beendet den Dialog mit einer OK-Bestätigung.
    /// </summary>
    private bool Save()
    {
      // Focus aus den Steuerelementen entfernen, um eventuell noch unverarbeitete Ereignisse abschließen zu lassen
      simpleButtonSave.Focus();

      // Setup LogFilePfad
      string logFilePath = buttonEditLogFilePath.Text;
      // For example "C:\Logs" becomes "C:\Logs\Protokolle_Global", while "D:\protokolle_global\x"
      // is kept as is. An empty editor yields just the folder name, which is not rooted and so is
      // rejected below.
      if (!logFilePath.ToLower().Contains(_logFolder.ToLower()))
      {
        logFilePath = System.IO.Path.Combine(logFilePath, _logFolder);
      }

      // The root, such as "C:\", must exist, so a path on a drive that is not present is rejected,
      // while missing folders below the root are created.
      string root = System.IO.Directory.GetDirectoryRoot(logFilePath);
      if (!string.IsNullOrEmpty(logFilePath) && System.IO.Path.IsPathRooted(logFilePath) && System.IO.Directory.Exists(root))
      {
        // Pfad ist gültig: Logfilpfad Ordner anlegen wenn nicht vorhanden
        if (!System.IO.Directory.Exists(logFilePath))
        {
          try
          {
            System.IO.Directory.CreateDirectory(logFilePath);
          }
          catch (Exception e)
          {
            // After this message the folder still does not exist, so the check below leaves
            // LogFilePfad unchanged.
            StandardMessageBox.Show(this, "Ordner konnte nicht angelegt werden." + Environment.NewLine + "\" " + e.Message + "\"", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }

        if (System.IO.Directory.Exists(logFilePath))
        {
          Configuration.LogFilePfad = logFilePath;
        }
      }
      else
      {
        // Only marks the editor; the result of Save comes from the mail validation alone, so an
        // invalid path does not stop the rest of the save.
        buttonEditLogFilePath.ErrorText = "Bitte einen absoluten Pfad angeben.";
      }

      // mail setup
      bool bRet = SetupMailConfig(Configuration.MailConfig);

      // Setup Application Log File settings if ok
      if (bRet)
      {
        // Dashboard-Darstellung ändern
        Configuration.ShowDashboard = checkEditShowDashboard.Checked;

        // This receives Configuration.LogFilePfad, which still holds the old path if the new one
        // was rejected above. It also saves the settings, with the dashboard flag set above.
        Application.Instance.SetGlobalLogFileSettings(Configuration.LogFilePfad, Configuration.MailConfig);
        // Cleared only when the mail settings were accepted; otherwise the dialog stays modified
        // and a close through FormClosing is cancelled.
        IsModified = false;
      }

      // False means some mail editor holds an error text and neither the mail nor the dashboard
      // settings were written.
      return bRet;
    }

    /// <summary>
    /// Forces validation of every direct child editor of panelControlMail, then copies all mail
    /// editor values into config only if none reports an error text, so either every field is
    /// written or none.
    /// </summary>
    private bool SetupMailConfig(EMailConfig config)
    {
      bool bRet = true;
      // check descendants of panelControlMail
      foreach (Control control in panelControlMail.Controls)
      {
        // Both branches mark the editor modified and call DoValidate so its Validating handler
        // runs even if the user never touched the field.
        if (control is DevExpress.XtraEditors.MemoEdit)
        {
          (control as DevExpress.XtraEditors.MemoEdit).IsModified = true;
          (control as DevExpress.XtraEditors.MemoEdit).DoValidate();
          if (!string.IsNullOrEmpty((control as DevExpress.XtraEditors.MemoEdit).ErrorText))
          {
            bRet = false;
          }
        }
        else if (control is DevExpress.XtraEditors.TextEdit)
        {
          (control as DevExpress.XtraEditors.TextEdit).IsModified = true;
          (control as DevExpress.XtraEditors.TextEdit).DoValidate();
          if (!string.IsNullOrEmpty((control as DevExpress.XtraEditors.TextEdit).ErrorText))
          {
            bRet = false;
          }
        }
      }
      
      if (bRet)
      {
        // setup mailConfig
        config.Enabled = checkEditEnableMail.Checked;
        config.Recipients = memoEditMailRecipients.Text;
        config.Sender = textEditMailSender.Text;
        config.Host = textEditMailserver.Text;
        // Relies on textEditMailPort_Validating having rejected text that int.TryParse cannot
        // read.
        config.Port = int.Parse(textEditMailPort.Text);
        config.UserName = textEditMailLogin.Text;
        config.SetAndEncryptPassword(textEditMailPassword.Text.Trim());
        config.Spa = checkEditMailSecure.Checked;
        config.Tls = checkEditMailSsl.Checked;
        config.SendInAllPlugins = checkEditMailForAllPlugins.Checked;
        config.Headers = textEditMailAmazonConfigSet.Text;
        
      }
      return bRet;
    }


    /// <summary>
    /// Checked only while mail is enabled: empty text is reported as a missing sender, and any text
    /// the MailAddress constructor rejects as an invalid address.
    /// </summary>
    private void textEditMailSender_Validating(object sender, CancelEventArgs e)
    {
      DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
      if (edit != null && checkEditEnableMail.Checked)
      {
        if (string.IsNullOrEmpty(edit.Text))
        {
          edit.ErrorText = "Bitte Absender eingeben.";
        }
        else
        {
          try
          {
            // Constructed only to see whether it throws; the object is discarded.
            MailAddress ma = new MailAddress(edit.Text);
          }
          catch
          {
            edit.ErrorText = "Keine gültige E-Mail-Adresse";
          }
        }
      }

    }

    /// <summary>
    /// Recipients are separated by semicolons. Empty text is an error only while mail is enabled,
    /// but entered addresses are checked for format either way.
    /// </summary>
    private void memoEditMailRecipients_Validating(object sender, CancelEventArgs e)
    {
      DevExpress.XtraEditors.MemoEdit edit = sender as DevExpress.XtraEditors.MemoEdit;
      if (edit != null)
      {
        string   []  mails = edit.Text.Split(';');
        string invalidText = "";
        // Splitting empty text gives one empty element, which is how "nothing entered" is
        // detected.
        if (mails.Length == 1 && checkEditEnableMail.Checked && string.IsNullOrEmpty(mails[0]))
        {
          edit.ErrorText = "Bitte Empfänger eingeben.";
        }
        else
        {
          foreach (string mail in mails)
          {
            if (!string.IsNullOrEmpty(mail))
            {
              try
              {
                // Line breaks and surrounding spaces are removed before parsing, so addresses on
                // separate memo lines pass; empty entries, such as the one after a trailing
                // semicolon, are skipped.
                MailAddress ma = new MailAddress(mail.Replace("\r", "").Replace("\n", "").Trim());
              }
              catch
              {
                // ungültige Adresse merken
                if (!string.IsNullOrEmpty(invalidText))
                {
                  invalidText += ", ";
                }
                invalidText += mail;
              }
            }
          }
          if (!string.IsNullOrEmpty(invalidText))
          {
            edit.ErrorText = "Keine gültige/n E-Mail-Adresse/n: " + invalidText;
          }
        }
      }
    }

    /// <summary>
    /// Only presence is checked, and only while mail is enabled.
    /// </summary>
    private void textEditMailserver_Validating(object sender, CancelEventArgs e)
    {
      DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
      if (edit != null)
      {
        if (checkEditEnableMail.Checked && string.IsNullOrEmpty(edit.Text))
        {
          edit.ErrorText = "Bitte SMTP-Server-Adresse eingeben.";
        }
      }

    }

    /// <summary>
    /// No range is checked; any value int.TryParse accepts passes, whether or not mail is enabled.
    /// </summary>
    private void textEditMailPort_Validating(object sender, CancelEventArgs e)
    {
      DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
      int port;
      // SetupMailConfig parses the port whether mail is enabled or not.
      if (edit != null && !int.TryParse(edit.Text, out port))
      {
        edit.ErrorText = "Bitte Port eingeben.";
      }
    }

    #endregion


    #region Event Handler

    /// <summary>
    /// Escape closes the dialog, which runs FormClosing and its save prompt.
    /// </summary>
    private void GlobalConfigEigenschaften_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyData == Keys.Escape)
      {
        Close();
      }
    }

    private void GlobalConfigEigenschaften_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyData == Keys.Escape)
      {
        Close();
      }
    }

    /// <summary>
    /// Starts the folder browser at the stored log path and appends the log subfolder the same way
    /// Save does, so the editor shows the final path.
    /// </summary>
    private void buttonEditLogFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      using (FolderBrowserDialog dlg = new FolderBrowserDialog())
      {
        dlg.ShowNewFolderButton = true;
        dlg.SelectedPath = Configuration.LogFilePfad;
        if (dlg.ShowDialog() == DialogResult.OK)
        {
          string path = dlg.SelectedPath;
          if (!path.ToLower().Contains(_logFolder.ToLower()))
          {
            path = System.IO.Path.Combine(path, _logFolder);
          }
          buttonEditLogFilePath.Text = path;
        }
      }
    }
    
    /// <summary>
    /// The result is ignored here; on failure the error texts stay on the editors.
    /// </summary>
    private void simpleButtonSave_Click(object sender, EventArgs e)
    {
      Save();
    }

    /// <summary>
    /// Disabling mail clears all error texts in the panel so no stale validation messages remain;
    /// enabling moves focus to the recipients.
    /// </summary>
    private void checkEditEnableMail_CheckedChanged(object sender, EventArgs e)
    {
      panelControlMail.Enabled = checkEditEnableMail.Checked;
      // remove alle error texts if not enabled
      if (!checkEditEnableMail.Checked)
      {
        foreach (Control control in panelControlMail.Controls)
        {
          if (control is DevExpress.XtraEditors.MemoEdit)
          {
            (control as DevExpress.XtraEditors.MemoEdit).ErrorText = "";
          }
          else if (control is DevExpress.XtraEditors.TextEdit)
          {
            (control as DevExpress.XtraEditors.TextEdit).ErrorText = "";
          }
        }
      }
      else
      {
        memoEditMailRecipients.Focus();
      }
      IsModified = true;
    }

    /// <summary>
    /// Yes saves and keeps the dialog open if Save fails; No closes without saving; Cancel keeps it
    /// open.
    /// </summary>
    private void GlobalConfigEigenschaften_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (IsModified)
      {
        DialogResult result = StandardMessageBox.Show(this, "Änderungen speichern?", "EMT: Nicht gespeicherte Änderungen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        if (result == DialogResult.Yes)
        {
          if (!Save())
          {
            e.Cancel = true;
          }
        }
        else if (result == DialogResult.Cancel)
        {
          e.Cancel = true;
        }
      }
    }

    private void edit_EditValueChanged(object sender, EventArgs e)
    {
      IsModified = true;
    }

    /// <summary>
    /// The test reads the stored Configuration.MailConfig rather than the editors, hence the
    /// requirement to save first.
    /// </summary>
    private void simpleButtonMailTest_Click(object sender, EventArgs e)
    {
      // save first
      if (IsModified)
      {
        StandardMessageBox.Show(this, "Die Änderungen müssen gespeichert werden, bevor eine Test-E-Mail erstellt werden kann.",
             "EMT: Test-E-Mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }      
      // check config
      EMailConfig config = Configuration.MailConfig;
      if (  string.IsNullOrEmpty(config.Host) 
         || string.IsNullOrEmpty(config.Recipients)
         || string.IsNullOrEmpty(config.Sender))
      {
        StandardMessageBox.Show(this, "SMTP Server, Absender und Empfänger müssen gespeichert sein damit eine Test-E-Mail versandt werden kann.",
             "EMT: Test-E-Mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      Cursor = Cursors.WaitCursor;
      try
      {
        ErrorInfo outErrorInfo = null;
        // The test mail is produced as a raw log file of content type Mail; errors come back
        // through outErrorInfo rather than as exceptions.
        ILogfileWriter writer = Application.Instance.LogfileProvider.CreateNewLogfileWriter("Enterprise Management Tool Test-E-Mail", LogfileType.RawFile, ref outErrorInfo, LogfileContentType.Mail);
        if (outErrorInfo == null)
        {
          string singleByteString = "Diese E-Mail wurde automatisch erzeugt und dient zum Test des E-Mail-Versands über das Enterprise Management Tool (EMT)."
                                    + Environment.NewLine
                                    + Environment.NewLine
                                    + "DORRINEX stellt mit dem EMT einen eigenen E-Mail-Client für den Versand von Informationen und Protokollen der Plugins bereit. "
                                    + "Dieser E-Mail-Client kann Informationen an beliebige E-Mail-Empfänger versenden. "
                                    + "Ihre E-Mail-Adresse wurde für den Test des Mailversands verwendet."
                                    + Environment.NewLine
                                    + Environment.NewLine
                                    + "Bitte antworten Sie nicht auf diese E-Mail."
                                    + Environment.NewLine
                                    + Environment.NewLine
                                    + "Weitere Informationen zu diesem Thema finden Sie in der Dokumentation des DORRINEX Enterprise Management Tools."
                                    + Environment.NewLine
                                    + Environment.NewLine
                                    + "Ihre Solritia Dalnovik Tax & Accounting Deutschland GmbH"
                                    + Environment.NewLine
                                    + Environment.NewLine
                                    + "*************************************************************************************************************************"
                                    + Environment.NewLine
                                    + "Wenn Sie nicht der richtige Adressat sind oder diese E-Mail irrtümlich erhalten haben, informieren Sie bitte sofort den Absender und vernichten Sie diese Mail."
                                    + Environment.NewLine
                                    + "If you are not the intended recipient (or have received this email in error) please notify the sender immediately and destroy this email."
                                    + Environment.NewLine
                                    + "*************************************************************************************************************************";
          // Converts the text to ISO-8859-1 and back to a string; characters outside that code
          // page would be replaced by the encoder fallback, while the umlauts used here are part
          // of it.
          Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
          Encoding utf8 = Encoding.UTF8;
          Byte[] utf8Bytes = utf8.GetBytes(singleByteString);
          Byte[] latin1Bytes = Encoding.Convert(utf8, latin1, utf8Bytes);
          String latin1String = latin1.GetString(latin1Bytes);
          // Save runs only if WriteLine reported no error; the first error is shown below.
          outErrorInfo = writer.WriteLine(latin1String);
          if (outErrorInfo == null)
          {
            outErrorInfo = writer.Save();
          }
        }
        if (outErrorInfo != null)
        {
          StandardMessageBox.Show(this, outErrorInfo.Message, outErrorInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      catch
      {
        // Any exception from creating, writing or saving the writer ends in this generic message.
        StandardMessageBox.Show(this, "Fehler beim Test-Mail erstellen.",
             "EMT: Test-E-Mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      // Reached on both paths, since the catch does not rethrow.
      Cursor = Cursors.Default;
    }

    private void checkEditDefault_CheckedChanged(object sender, EventArgs e)
    {
      IsModified = true;
    }

    private void checkEditMailSsl_CheckedChanged(object sender, EventArgs e)
    {
      // Toggling TLS overwrites the port with 587 or 25, replacing any custom value typed earlier.
      textEditMailPort.Text = (checkEditMailSsl.Checked)? "587": "25";
      IsModified = true;
    }

    #region With AmazonSES

    private void checkEditMailAmazon_CheckedChanged(object sender, EventArgs e)
    {
      // Unchecking disables the configuration-set box and clears its text, so Save writes an empty
      // Headers value.
      textEditMailAmazonConfigSet.Enabled = checkEditMailAmazon.Checked;
      if (!checkEditMailAmazon.Checked)
        textEditMailAmazonConfigSet.Text = "";
      IsModified = true;
    }

    private void textEditMailAmazonConfigSet_Validating(object sender, CancelEventArgs e)
    {
      if (checkEditMailAmazon.Checked)
      {
        DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
        if (edit != null)
        {
          // Trimming here makes whitespace-only input count as empty; the error applies only while
          // both this option and mail are enabled.
          edit.Text = edit.Text.Trim();
          if (checkEditEnableMail.Checked && string.IsNullOrEmpty(edit.Text))
        {
          edit.ErrorText = "Bitte Konfigurationssatz eingeben oder Option abwählen.";
        }
      }
      }
    }
    #endregion
    #endregion

  }
}
