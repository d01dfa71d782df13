using Resources;

namespace App.Connections
{
  partial class DataSourceTreeForm
  {
    #region Windows Form Designer generated code
    private DataSourceTreeView tView;
    private System.Windows.Forms.Button btnAddAll;
    private System.Windows.Forms.Label lbError;
    private System.Windows.Forms.Button btnQuery;
    private System.Windows.Forms.Button btnQueryEdit;

    #endregion

    #region Private Fields
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    #endregion    // Private Fields

    #region Protected Methods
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
    #endregion    // Protected Methods

    #region Private Methods
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tView = new DataSourceTreeView();
      this.btnAddAll = new System.Windows.Forms.Button();
      this.lbError = new System.Windows.Forms.Label();
      this.btnQuery = new System.Windows.Forms.Button();
      this.btnQueryEdit = new System.Windows.Forms.Button();

      this.SuspendLayout();
      this.tView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.tView.CheckBoxes = true;
      this.tView.ImageIndex = 0;
      this.tView.ItemMouseClickEvent = null;
      this.tView.Location = new System.Drawing.Point(4, 3);
      this.tView.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.tView.Name = "tView";
      this.tView.SelectedImageIndex = 0;
      this.tView.SetShowTables(true);
      this.tView.SetShowLeafColumns(true);
      this.tView.ShowNodeToolTips = true;
      this.tView.SetShowPlaceholder(false);
      this.tView.SetShowParameters(true);
      this.tView.SetShowRelations(true);
      this.tView.SetShowSystemVariables(true);
      this.tView.SetShowTotals(true);
      this.tView.Size = new System.Drawing.Size(644, 357);
      this.tView.TabIndex = 0;
      this.tView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.TView_BeforeCheck);
      this.tView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TView_AfterCheck);
      this.tView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TView_BeforeExpand);
      this.tView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TView_AfterExpand);
      this.tView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TView_AfterSelect);
      // 
      // btnAdd
      // 
      this.btnAddAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnAddAll.Location = new System.Drawing.Point(4, 366);
      this.btnAddAll.Name = "btnAdd";
      this.btnAddAll.Size = new System.Drawing.Size(143, 26);
      this.btnAddAll.TabIndex = 1;
      this.btnAddAll.Text = UiStrings.FrmData.btnAddAll;
      this.btnAddAll.UseVisualStyleBackColor = true;
      this.btnAddAll.Click += new System.EventHandler(this.BtnAddAll_Click);
      // 
      // lbError
      // 
      this.lbError.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.lbError.AutoSize = true;
      this.lbError.Location = new System.Drawing.Point(165, 372);
      this.lbError.Name = "lbError";
      this.lbError.Size = new System.Drawing.Size(38, 15);
      this.lbError.TabIndex = 2;
      this.lbError.Text = UiStrings.Common.Ready;
      // 
      // btnQuery
      // 
      this.btnQuery.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnQuery.Location = new System.Drawing.Point(505, 366);
      this.btnQuery.Name = "btnQuery";
      this.btnQuery.Size = new System.Drawing.Size(143, 26);
      this.btnQuery.TabIndex = 3;
      this.btnQuery.Text = UiStrings.FrmData.btnQuery;
      this.btnQuery.UseVisualStyleBackColor = true;
      this.btnQuery.Click += new System.EventHandler(this.BtnReg_Click);
      // 
      // btnQueryEdit
      // 
      this.btnQueryEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnQueryEdit.Location = new System.Drawing.Point(356, 366);
      this.btnQueryEdit.Name = "btnQueryEdit";
      this.btnQueryEdit.Size = new System.Drawing.Size(143, 26);
      this.btnQueryEdit.TabIndex = 3;
      this.btnQueryEdit.Text = UiStrings.FrmData.btnQueryEdit;
      this.btnQueryEdit.UseVisualStyleBackColor = true;
      this.btnQueryEdit.Visible = false;
      this.btnQueryEdit.Click += new System.EventHandler(this.BtnEdit_Click);
      // 
      // FrmDataConnMsAccess
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnQueryEdit);
      this.Controls.Add(this.btnQuery);
      this.Controls.Add(this.lbError);
      this.Controls.Add(this.btnAddAll);
      this.Controls.Add(this.tView);
      this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.Name = "FrmDataConnMsAccess";
      this.Size = new System.Drawing.Size(652, 397);
      this.Load += DataSourceTreeForm_Load;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion    // Private Methods
  }
}
