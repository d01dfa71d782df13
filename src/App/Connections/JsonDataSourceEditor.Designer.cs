using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using App.Designer;
using FastReport.Data.JsonConnection;
using Resources;

namespace App.Connections
{
    partial class JsonDataSourceEditor
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private StyledTextBox urlTextBox;
        private Label label2;
        private StyledTextBox jsonSchemaTextBox;
        private Label label3;
        private DataGridView grid;
        private DataGridViewTextBoxColumn Key;
        private DataGridViewTextBoxColumn Value;
        private CheckBox simpleStructureCheck;
        private Label lblEncoding;
        private ComboBox encoding;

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
            urlTextBox = new StyledTextBox();
            label2 = new Label();
            jsonSchemaTextBox = new StyledTextBox();
            label3 = new Label();
            grid = new DataGridView();
            Key = new DataGridViewTextBoxColumn();
            Value = new DataGridViewTextBoxColumn();
            simpleStructureCheck = new CheckBox();
            lblEncoding = new Label();
            encoding = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(9, 39);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(95, 15);
            label1.TabIndex = 2;
            label1.Text = "Json File URL:";
            // 
            // urlTextBox
            // 
            urlTextBox.BorderRadius = 0;
            urlTextBox.ButtonPosition = StyledTextBox.HorizontalAlign.Right;
            urlTextBox.ButtonText = null;
            urlTextBox.ButtonWidth = 0;
            urlTextBox.ButtonFont = new Font(UiStrings.ButtonFontName, 12F);
            urlTextBox.ButtonGlyph = UiStrings.EditButtonGlyph;
            urlTextBox.ToolTipText = UiStrings.EditButtonToolTip;
            urlTextBox.ButtonForeColor = Color.White;
            urlTextBox.ButtonHoverColor = Color.Violet;
            urlTextBox.Location = new Point(158, 36);
            urlTextBox.Margin = new Padding(4, 3, 4, 3);
            urlTextBox.Name = "urlTextBox";
            urlTextBox.Size = new Size(319, 23);
            urlTextBox.TabIndex = 3;
            urlTextBox.VisualStyle = StyledTextBox.ButtonStyle.Flat;
            urlTextBox.ButtonClick += UrlTextBox_ButtonClick;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(9, 79);
            label2.Margin = new Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(83, 15);
            label2.TabIndex = 4;
            label2.Text = "Schema URL:";
            // 
            // jsonSchemaTextBox
            // 
            jsonSchemaTextBox.BorderRadius = 0;
            jsonSchemaTextBox.ButtonPosition = StyledTextBox.HorizontalAlign.Right;
            jsonSchemaTextBox.ButtonText = null;
            jsonSchemaTextBox.ButtonWidth = 0;
            jsonSchemaTextBox.ButtonFont = new Font(UiStrings.ButtonFontName, 12F);
            jsonSchemaTextBox.ButtonGlyph = UiStrings.EditButtonGlyph;
            jsonSchemaTextBox.ToolTipText = UiStrings.EditButtonToolTip;
            jsonSchemaTextBox.ButtonForeColor = Color.White;
            jsonSchemaTextBox.ButtonHoverColor = Color.Violet;
            jsonSchemaTextBox.Location = new Point(158, 76);
            jsonSchemaTextBox.Margin = new Padding(4, 3, 4, 3);
            jsonSchemaTextBox.Name = "jsonSchemaTextBox";
            jsonSchemaTextBox.Size = new Size(319, 23);
            jsonSchemaTextBox.TabIndex = 5;
            jsonSchemaTextBox.VisualStyle = StyledTextBox.ButtonStyle.Flat;
            jsonSchemaTextBox.ButtonClick += JsonSchemaTextBox_ButtonClick;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(9, 118);
            label3.Margin = new Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new Size(108, 15);
            label3.TabIndex = 6;
            label3.Text = "Custom headers:";
            // 
            // grid
            // 
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.AddRange(new DataGridViewColumn[] { Key, Value });
            grid.Location = new Point(138, 141);
            grid.Margin = new Padding(4, 3, 4, 3);
            grid.Name = "grid";
            grid.Size = new Size(338, 78);
            grid.TabIndex = 7;
            // 
            // Key
            // 
            Key.HeaderText = "Key";
            Key.Name = "Key";
            Key.Width = 120;
            // 
            // Value
            // 
            Value.HeaderText = "Value";
            Value.Name = "Value";
            Value.Width = 120;
            // 
            // simpleStructureCheck
            // 
            simpleStructureCheck.AutoSize = true;
            simpleStructureCheck.Location = new Point(138, 226);
            simpleStructureCheck.Margin = new Padding(4, 3, 4, 3);
            simpleStructureCheck.Name = "simpleStructureCheck";
            simpleStructureCheck.Size = new Size(113, 19);
            simpleStructureCheck.TabIndex = 8;
            simpleStructureCheck.Text = "Simple structure";
            simpleStructureCheck.UseVisualStyleBackColor = true;
            // 
            // lblEncoding
            // 
            lblEncoding.AutoSize = true;
            lblEncoding.Location = new Point(9, 8);
            lblEncoding.Margin = new Padding(4, 0, 4, 0);
            lblEncoding.Name = "lblEncoding";
            lblEncoding.Size = new Size(57, 15);
            lblEncoding.TabIndex = 0;
            lblEncoding.Text = "Encoding:";
            // 
            // encoding
            // 
            encoding.DropDownStyle = ComboBoxStyle.DropDownList;
            encoding.FormattingEnabled = true;
            encoding.Location = new Point(158, 5);
            encoding.Margin = new Padding(4, 3, 4, 3);
            encoding.Name = "encoding";
            encoding.Size = new Size(318, 23);
            encoding.TabIndex = 1;
            // 
            // JsonDataSourceEditor
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(encoding);
            Controls.Add(lblEncoding);
            Controls.Add(simpleStructureCheck);
            Controls.Add(grid);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(jsonSchemaTextBox);
            Controls.Add(label1);
            Controls.Add(urlTextBox);
            Margin = new Padding(4, 3, 4, 3);
            Name = "JsonSimpleWizard";
            Size = new Size(489, 257);
            Load += JsonDataSourceEditor_Load;
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
