using App.Designer;
using App.Export;
using Resources;

namespace App.Connections
{
    partial class ParameterEditorForm : PersistentForm
    {
        private System.ComponentModel.IContainer components = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Designer Generated
        
        private void InitializeComponent()
        {
            buttonOK = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            dtpDate = new System.Windows.Forms.DateTimePicker();
            chkBool = new System.Windows.Forms.CheckBox();
            cbTypes = new System.Windows.Forms.ComboBox();
            tbString = new StyledTextBox();
            nudNumbers = new BorderWidthBox();
            lblType = new System.Windows.Forms.Label();
            lblValue = new System.Windows.Forms.Label();
            dtpTime = new System.Windows.Forms.DateTimePicker();
            pbImage = new System.Windows.Forms.PictureBox();
            bOpen = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)nudNumbers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbImage).BeginInit();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(168, 140);
            buttonOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonOK.Name = UiStrings.OkButtonName();
            buttonOK.Size = new System.Drawing.Size(92, 30);
            buttonOK.TabIndex = 10;
            buttonOK.Text = UiStrings.OkButtonText();
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += ButtonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(266, 140);
            buttonCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCancel.Name = UiStrings.CancelButtonName();
            buttonCancel.Size = new System.Drawing.Size(92, 30);
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = UiStrings.CancelButtonText();
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // dtpDate
            // 
            dtpDate.Location = new System.Drawing.Point(98, 51);
            dtpDate.Name = UiStrings.DatePickerName();
            dtpDate.Size = new System.Drawing.Size(260, 23);
            dtpDate.TabIndex = 12;
            // 
            // chkBool
            // 
            chkBool.AutoSize = true;
            chkBool.Location = new System.Drawing.Point(27, 82);
            chkBool.Name = UiStrings.BoolCheckBoxName();
            chkBool.Size = new System.Drawing.Size(49, 19);
            chkBool.TabIndex = 13;
            chkBool.Text = UiStrings.BoolCheckBoxText();
            chkBool.UseVisualStyleBackColor = true;
            // 
            // cbTypes
            // 
            cbTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbTypes.FormattingEnabled = true;
            cbTypes.Location = new System.Drawing.Point(98, 12);
            cbTypes.Name = UiStrings.TypesComboName();
            cbTypes.Size = new System.Drawing.Size(260, 23);
            cbTypes.TabIndex = 14;
            cbTypes.SelectedIndexChanged += CbTypes_SelectedIndexChanged;
            // 
            // tbString
            // 
            tbString.BorderSize = 0;
            tbString.TextAlignment = StyledTextBox.HorizontalAlign.Left;
            tbString.IconName = null;
            tbString.BorderRadius = 0;
            tbString.TextFont = new System.Drawing.Font(UiStrings.TextBoxFontName(), 12f);
            tbString.PlaceholderText = UiStrings.DefaultText();
            tbString.ValidationPattern = UiStrings.DefaultText();
            tbString.FillColor = System.Drawing.Color.White;
            tbString.BorderFocusColor = System.Drawing.Color.Violet;
            tbString.Location = new System.Drawing.Point(82, 82);
            tbString.Name = UiStrings.StringTextBoxName();
            tbString.Size = new System.Drawing.Size(56, 23);
            tbString.TabIndex = 15;
            tbString.ButtonMode = StyledTextBox.ButtonStyle.None;
            // 
            // nudNumbers
            // 
            nudNumbers.BorderThickness = 0f;
            nudNumbers.Location = new System.Drawing.Point(257, 83);
            nudNumbers.Name = UiStrings.NumbersBoxName();
            nudNumbers.Size = new System.Drawing.Size(92, 23);
            nudNumbers.TabIndex = 16;
            // 
            // lblType
            // 
            lblType.AutoSize = true;
            lblType.Location = new System.Drawing.Point(12, 15);
            lblType.Name = UiStrings.TypeLabelName();
            lblType.Size = new System.Drawing.Size(32, 15);
            lblType.TabIndex = 17;
            lblType.Text = UiStrings.TypeLabelText();
            // 
            // lblValue
            // 
            lblValue.AutoSize = true;
            lblValue.Location = new System.Drawing.Point(12, 55);
            lblValue.Name = UiStrings.ValueLabelName();
            lblValue.Size = new System.Drawing.Size(35, 15);
            lblValue.TabIndex = 18;
            lblValue.Text = UiStrings.ValueLabelText();
            // 
            // dtpTime
            // 
            dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dtpTime.Location = new System.Drawing.Point(159, 83);
            dtpTime.Name = UiStrings.TimePickerName();
            dtpTime.ShowUpDown = true;
            dtpTime.Size = new System.Drawing.Size(92, 23);
            dtpTime.TabIndex = 19;
            // 
            // pbImage
            // 
            pbImage.Location = new System.Drawing.Point(8, 73);
            pbImage.Name = UiStrings.ImageBoxName();
            pbImage.Size = new System.Drawing.Size(113, 52);
            pbImage.TabIndex = 20;
            pbImage.TabStop = false;
            // 
            // bOpen
            // 
            bOpen.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            bOpen.Location = new System.Drawing.Point(13, 140);
            bOpen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            bOpen.Name = UiStrings.OpenButtonName();
            bOpen.Size = new System.Drawing.Size(108, 30);
            bOpen.TabIndex = 21;
            bOpen.Text = UiStrings.OpenButtonText();
            bOpen.UseVisualStyleBackColor = true;
            bOpen.Visible = false;
            bOpen.Click += BOpen_Click;
            // 
            // ParameterEditorForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(371, 182);
            Controls.Add(bOpen);
            Controls.Add(dtpTime);
            Controls.Add(lblValue);
            Controls.Add(lblType);
            Controls.Add(nudNumbers);
            Controls.Add(tbString);
            Controls.Add(cbTypes);
            Controls.Add(chkBool);
            Controls.Add(dtpDate);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Controls.Add(pbImage);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = UiStrings.ParameterEditorFormName();
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = UiStrings.ParameterEditorTitle();
            Load += OnForm_Load;
            ((System.ComponentModel.ISupportInitialize)nudNumbers).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbImage).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        
        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.CheckBox chkBool;
        private System.Windows.Forms.ComboBox cbTypes;
        private StyledTextBox tbString;
        private BorderWidthBox nudNumbers;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Button bOpen;
    }
}
