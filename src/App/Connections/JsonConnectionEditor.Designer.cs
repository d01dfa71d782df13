using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Designer;
using FastReport.Data.JsonConnection;
using Resources;

namespace App.Connections
{
    partial class JsonConnectionEditor
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private StyledTextBox jsonTextBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            jsonTextBox = new StyledTextBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(9, 15);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(97, 15);
            label1.TabIndex = 0;
            label1.Text = "JSON text (single line):";
            // 
            // jsonTextBox
            // 
            jsonTextBox.BorderRadius = 0;
            jsonTextBox.ButtonPosition = StyledTextBox.HorizontalAlign.Left;
            jsonTextBox.ButtonText = UiStrings.EditButtonText;
            jsonTextBox.ButtonWidth = 0;
            jsonTextBox.ButtonFont = new Font(UiStrings.ButtonFontName, 12F);
            jsonTextBox.ButtonGlyph = UiStrings.EmptyText();
            jsonTextBox.ToolTipText = UiStrings.EditButtonToolTip;
            jsonTextBox.ButtonForeColor = Color.White;
            jsonTextBox.ButtonHoverColor = Color.Violet;
            jsonTextBox.Location = new Point(159, 12);
            jsonTextBox.Margin = new Padding(4, 3, 4, 3);
            jsonTextBox.Name = "jsonTextBox";
            jsonTextBox.Size = new Size(319, 23);
            jsonTextBox.TabIndex = 1;
            jsonTextBox.VisualStyle = StyledTextBox.ButtonStyle.Flat;
            jsonTextBox.TextChanged += JsonTextBox_TextChanged;
            // 
            // JsonConnectionEditor
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(jsonTextBox);
            Margin = new Padding(4, 3, 4, 3);
            Name = "JsonInlineWizard";
            Size = new Size(489, 64);
            Load += JsonConnectionEditor_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
