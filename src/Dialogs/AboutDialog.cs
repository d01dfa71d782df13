using System;
using System.Drawing;
using Resources;
using App.Designer;
namespace Dialogs
{
    class AboutDialog : PersistentForm
    {
        public AboutDialog()
        {
            InitializeComponent();
        }

        private void AboutDialog_Load(object sender, EventArgs e)
        {
            // The icon comes from the entry assembly's file, while the version below comes from
            // the executing assembly; these can be different assemblies.
            Icon appIcon = Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetEntryAssembly().Location);
            logoPictureBox.Image = appIcon.ToBitmap();
            // When the assembly has no Version, the text from UiStrings.NU() is shown instead.
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? UiStrings.NU();
            this.versionLabel.Text = version;
            websiteLinkLabel.Text = UiStrings.Rd();
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Escape closes the dialog and returns true so the key is not processed further; all
            // other keys go to the base form.
            if (keyData == System.Windows.Forms.Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void websiteLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The link label's text and the launched target both come from UiStrings.Rd();
            // UseShellExecute lets the shell choose the handler for that target.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = UiStrings.Rd(),
                UseShellExecute = true
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.Label titleLabel, versionLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Label descriptionLabel, versionCaptionLabel, infoCaptionLabel, infoValueLabel;
        private System.Windows.Forms.LinkLabel websiteLinkLabel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructor must call this before the form loads, since it wires the Load and
        /// LinkClicked handlers. Setting okButton as AcceptButton lets Enter close the dialog with
        /// OK.
        /// </summary>
        private void InitializeComponent()
        {
            titleLabel = new System.Windows.Forms.Label(); this.versionLabel = new System.Windows.Forms.Label();
            okButton = new System.Windows.Forms.Button(); logoPictureBox = new System.Windows.Forms.PictureBox();
            this.descriptionLabel = new System.Windows.Forms.Label(); this.versionCaptionLabel = new System.Windows.Forms.Label();
            this.infoCaptionLabel = new System.Windows.Forms.Label(); this.infoValueLabel = new System.Windows.Forms.Label(); websiteLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).BeginInit();
            SuspendLayout();
            titleLabel.AutoSize = true;
            titleLabel.Font = new System.Drawing.Font(UiStrings.BE(), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            titleLabel.Location = new System.Drawing.Point(132, 25);
            titleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            titleLabel.Name = UiStrings.RE();
            titleLabel.Size = new System.Drawing.Size(336, 55);
            titleLabel.TabIndex = 0;
            titleLabel.Text = UiStrings.Br();
            this.versionLabel.AutoSize = true;
            this.versionLabel.Font = new System.Drawing.Font(UiStrings.BE(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.versionLabel.Location = new System.Drawing.Point(401, 107);
            this.versionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.versionLabel.Name = UiStrings.Re();
            this.versionLabel.Size = new System.Drawing.Size(64, 18);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = UiStrings.RF();
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(241, 262);
            okButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            okButton.Name = UiStrings.me();
            okButton.Size = new System.Drawing.Size(108, 31);
            okButton.TabIndex = 2;
            okButton.Text = UiStrings.mF();
            okButton.UseVisualStyleBackColor = true;
            logoPictureBox.BackColor = System.Drawing.Color.Transparent;
            logoPictureBox.Location = new System.Drawing.Point(50, 38);
            logoPictureBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            logoPictureBox.Name = UiStrings.Rf();
            logoPictureBox.Size = new System.Drawing.Size(75, 74);
            logoPictureBox.TabIndex = 3;
            logoPictureBox.TabStop = false;
            this.descriptionLabel.Location = new System.Drawing.Point(97, 211);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.descriptionLabel.Name = UiStrings.RG();
            this.descriptionLabel.Size = new System.Drawing.Size(398, 42);
            this.descriptionLabel.TabIndex = 4;
            this.descriptionLabel.Text = UiStrings.Rg();
            this.versionCaptionLabel.AutoSize = true;
            this.versionCaptionLabel.Font = new System.Drawing.Font(UiStrings.BE(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.versionCaptionLabel.Location = new System.Drawing.Point(187, 107);
            this.versionCaptionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.versionCaptionLabel.Name = UiStrings.RH();
            this.versionCaptionLabel.Size = new System.Drawing.Size(58, 18);
            this.versionCaptionLabel.TabIndex = 5;
            this.versionCaptionLabel.Text = UiStrings.Rh();
            this.infoCaptionLabel.AutoSize = true;
            this.infoCaptionLabel.Font = new System.Drawing.Font(UiStrings.BE(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.infoCaptionLabel.Location = new System.Drawing.Point(187, 143);
            this.infoCaptionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.infoCaptionLabel.Name = UiStrings.RI();
            this.infoCaptionLabel.Size = new System.Drawing.Size(140, 18);
            this.infoCaptionLabel.TabIndex = 6;
            this.infoCaptionLabel.Text = UiStrings.Ri();
            this.infoValueLabel.AutoSize = true;
            this.infoValueLabel.Font = new System.Drawing.Font(UiStrings.BE(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.infoValueLabel.Location = new System.Drawing.Point(401, 143);
            this.infoValueLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.infoValueLabel.Name = UiStrings.RJ();
            this.infoValueLabel.Size = new System.Drawing.Size(64, 18);
            this.infoValueLabel.TabIndex = 7;
            this.infoValueLabel.Text = UiStrings.Rj();
            websiteLinkLabel.AutoSize = true;
            websiteLinkLabel.Location = new System.Drawing.Point(97, 182);
            websiteLinkLabel.Name = UiStrings.RK();
            websiteLinkLabel.Size = new System.Drawing.Size(67, 15);
            websiteLinkLabel.TabIndex = 8;
            websiteLinkLabel.TabStop = true;
            websiteLinkLabel.Text = UiStrings.Rk();
            websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(websiteLinkLabel_LinkClicked);
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(597, 311);
            Controls.Add(websiteLinkLabel);
            Controls.Add(this.infoValueLabel);
            Controls.Add(this.infoCaptionLabel);
            Controls.Add(this.versionCaptionLabel);
            Controls.Add(this.descriptionLabel);
            Controls.Add(logoPictureBox);
            Controls.Add(okButton);
            Controls.Add(this.versionLabel);
            Controls.Add(titleLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = UiStrings.RL();
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = UiStrings.Rl();
            Load += new System.EventHandler(AboutDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
