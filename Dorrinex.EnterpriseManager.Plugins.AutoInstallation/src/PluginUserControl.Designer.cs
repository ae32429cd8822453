namespace Dorrinex.EnterpriseManager.Plugins.AutoInstallation
{
    partial class PluginUserControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Bereinigt die verwendeten Ressourcen.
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

        private void InitializeComponent()
        {
            this.mainUserControl = new Dorrinex.EnterpriseManager.Plugins.AutoInstallation.MainUserControl();
            this.SuspendLayout();
            // 
            // mainUserControl
            // 
            this.mainUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainUserControl.Location = new System.Drawing.Point(0, 0);
            this.mainUserControl.Name = "mainUserControl";
            this.mainUserControl.Size = new System.Drawing.Size(660, 440);
            this.mainUserControl.TabIndex = 0;
            // 
            // PluginUserControl
            // 
            this.Controls.Add(this.mainUserControl);
            this.Name = "PluginUserControl";
            this.Size = new System.Drawing.Size(660, 440);
            this.ResumeLayout(false);
        }

        private MainUserControl mainUserControl;
    }
}
