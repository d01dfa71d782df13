namespace Dialogs
{
    partial class HyperlinkEditor
    {
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox cbKind;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbValue;
        private App.Designer.StyledTextBox tbExpression;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbOpenLinkInNewTab;
        private App.Designer.StyledTextBox tbReportPath;
        private System.Windows.Forms.Label lblReportPath;
        private App.Export.ParameterComboBox cbParams;
        private System.Windows.Forms.Label lblParam;
        private System.Windows.Forms.CheckBox cbUnderline;
        private App.Export.PageComboBox cbPages;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.cbKind = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbOpenLinkInNewTab = new System.Windows.Forms.CheckBox();
            this.lblParam = new System.Windows.Forms.Label();
            this.lblReportPath = new System.Windows.Forms.Label();
            this.cbUnderline = new System.Windows.Forms.CheckBox();
            this.cbParams = new App.Export.ParameterComboBox();
            this.tbReportPath = new App.Designer.StyledTextBox();
            this.tbExpression = new App.Designer.StyledTextBox();
            this.cbPages = new App.Export.PageComboBox();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(412, 215);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonOk.Name = Resources.UiStrings.me();
            this.buttonOk.Size = new System.Drawing.Size(92, 30);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = Resources.UiStrings.mF();
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(510, 215);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCancel.Name = Resources.UiStrings.mf();
            this.buttonCancel.Size = new System.Drawing.Size(92, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = Resources.UiStrings.mG();
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // cbKind
            // 
            this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKind.FormattingEnabled = true;
            this.cbKind.Items.AddRange(new object[] {
                                    Resources.UiStrings.oa(),
                                    Resources.UiStrings.oB(),
                                    Resources.UiStrings.ob(),
                                    Resources.UiStrings.oC(),
                                    Resources.UiStrings.oc(),
                                    Resources.UiStrings.kL()});
            this.cbKind.Location = new System.Drawing.Point(133, 14);
            this.cbKind.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbKind.Name = Resources.UiStrings.oD();
            this.cbKind.Size = new System.Drawing.Size(472, 23);
            this.cbKind.TabIndex = 8;
            this.cbKind.SelectedIndexChanged += new System.EventHandler(this.cbKind_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = Resources.UiStrings.fv();
            this.label1.Size = new System.Drawing.Size(86, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = Resources.UiStrings.od();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 60);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = Resources.UiStrings.oE();
            this.label2.Size = new System.Drawing.Size(28, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = Resources.UiStrings.oa();
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(133, 57);
            this.tbValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbValue.Name = Resources.UiStrings.oe();
            this.tbValue.Size = new System.Drawing.Size(472, 23);
            this.tbValue.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 92);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = Resources.UiStrings.oF();
            this.label4.Size = new System.Drawing.Size(76, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = Resources.UiStrings.of();
            // 
            // cbOpenLinkInNewTab
            // 
            this.cbOpenLinkInNewTab.AutoSize = true;
            this.cbOpenLinkInNewTab.Location = new System.Drawing.Point(133, 117);
            this.cbOpenLinkInNewTab.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbOpenLinkInNewTab.Name = Resources.UiStrings.oG();
            this.cbOpenLinkInNewTab.Size = new System.Drawing.Size(135, 19);
            this.cbOpenLinkInNewTab.TabIndex = 13;
            this.cbOpenLinkInNewTab.Text = Resources.UiStrings.og();
            this.cbOpenLinkInNewTab.UseVisualStyleBackColor = true;
            // 
            // lblParam
            // 
            this.lblParam.AutoSize = true;
            this.lblParam.Location = new System.Drawing.Point(15, 177);
            this.lblParam.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblParam.Name = Resources.UiStrings.oH();
            this.lblParam.Size = new System.Drawing.Size(99, 15);
            this.lblParam.TabIndex = 16;
            this.lblParam.Text = Resources.UiStrings.oh();
            // 
            // lblReportPath
            // 
            this.lblReportPath.AutoSize = true;
            this.lblReportPath.Location = new System.Drawing.Point(15, 145);
            this.lblReportPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReportPath.Name = Resources.UiStrings.oI();
            this.lblReportPath.Size = new System.Drawing.Size(77, 15);
            this.lblReportPath.TabIndex = 14;
            this.lblReportPath.Text = Resources.UiStrings.oi();
            // 
            // cbUnderline
            // 
            this.cbUnderline.AutoSize = true;
            this.cbUnderline.Location = new System.Drawing.Point(14, 222);
            this.cbUnderline.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbUnderline.Name = Resources.UiStrings.oJ();
            this.cbUnderline.Size = new System.Drawing.Size(262, 19);
            this.cbUnderline.TabIndex = 18;
            this.cbUnderline.Text = Resources.UiStrings.oj();
            this.cbUnderline.UseVisualStyleBackColor = true;
            // 
            // cbParams
            // 
            this.cbParams.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbParams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParams.FormattingEnabled = true;
            this.cbParams.Items.AddRange(new object[] {
                                    0});
            this.cbParams.Location = new System.Drawing.Point(133, 173);
            this.cbParams.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbParams.Name = Resources.UiStrings.oK();
            this.cbParams.SetCurrentReport((FastReport.Report)null);
            this.cbParams.Size = new System.Drawing.Size(472, 24);
            this.cbParams.TabIndex = 17;
            // 
            // tbReportPath
            // 
            this.tbReportPath.SetDropDownWidth(0);
            this.tbReportPath.SetTextAlign(App.Designer.StyledTextBox.HorizontalAlign.A);
            this.tbReportPath.SetToolTipText(Resources.UiStrings.ok());
            this.tbReportPath.SetCornerRadius(1);
            this.tbReportPath.SetHintFont(new System.Drawing.Font(Resources.UiStrings.ay(), 12));
            this.tbReportPath.SetHintText(Resources.UiStrings.d());
            this.tbReportPath.SetPrefixText(Resources.UiStrings.d());
            this.tbReportPath.SetFillColor(System.Drawing.Color.White);
            this.tbReportPath.SetFocusColor(System.Drawing.Color.Violet);
            this.tbReportPath.Location = new System.Drawing.Point(133, 142);
            this.tbReportPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbReportPath.Name = Resources.UiStrings.oL();
            this.tbReportPath.Size = new System.Drawing.Size(472, 23);
            this.tbReportPath.TabIndex = 15;
            this.tbReportPath.SetButtonStyle(App.Designer.StyledTextBox.ButtonStyle.A);
            this.tbReportPath.TextChanged += new System.EventHandler(this.tbReportPath_TextChanged);
            // 
            // tbExpression
            // 
            this.tbExpression.SetDropDownWidth(0);
            this.tbExpression.SetTextAlign(App.Designer.StyledTextBox.HorizontalAlign.B);
            this.tbExpression.SetToolTipText(null);
            this.tbExpression.SetCornerRadius(0);
            this.tbExpression.SetHintFont(new System.Drawing.Font(Resources.UiStrings.ay(), 12));
            this.tbExpression.SetHintText(Resources.UiStrings.d());
            this.tbExpression.SetPrefixText(Resources.UiStrings.d());
            this.tbExpression.SetFillColor(System.Drawing.Color.White);
            this.tbExpression.SetFocusColor(System.Drawing.Color.Violet);
            this.tbExpression.Location = new System.Drawing.Point(133, 87);
            this.tbExpression.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbExpression.Name = Resources.UiStrings.OK();
            this.tbExpression.Size = new System.Drawing.Size(472, 23);
            this.tbExpression.TabIndex = 12;
            this.tbExpression.SetButtonStyle(App.Designer.StyledTextBox.ButtonStyle.A);
            // 
            // cbPages
            // 
            this.cbPages.SetCurrentPage((FastReport.PageBase)null);
            this.cbPages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPages.FormattingEnabled = true;
            this.cbPages.Items.AddRange(new object[] {
                                    0,
                                    0});
            this.cbPages.Location = new System.Drawing.Point(133, 142);
            this.cbPages.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbPages.Name = Resources.UiStrings.ol();
            this.cbPages.SetSelectedReportPage((FastReport.ReportPage)null);
            this.cbPages.Size = new System.Drawing.Size(472, 24);
            this.cbPages.TabIndex = 19;
            // 
            // HyperlinkEditor
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(616, 258);
            this.Controls.Add(this.cbUnderline);
            this.Controls.Add(this.cbParams);
            this.Controls.Add(this.lblParam);
            this.Controls.Add(this.tbReportPath);
            this.Controls.Add(this.lblReportPath);
            this.Controls.Add(this.cbOpenLinkInNewTab);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbKind);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.cbPages);
            this.Controls.Add(this.tbExpression);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Resources.UiStrings.oM();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Resources.UiStrings.om();
            this.Load += new System.EventHandler(this.HyperlinkEditor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
