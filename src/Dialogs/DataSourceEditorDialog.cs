/*
 * Modal dialog that hosts a data source tree editor for one TableDataSource, loads that source
 * when the form opens and rolls back the editor's changes unless the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Designer;
using FastReport.Data;

namespace Dialogs;

internal class DataSourceEditorDialog : PersistentForm
{
    private TableDataSource procedure;

    private Button cancelButton;

    private Button okButton;

    private App.Export.DataSourceTree dataSourceEditor;

    private IContainer components = null;

    /// <summary>
    /// Leaves the editor with no data source, as InitializeComponent set it.
    /// </summary>
    public DataSourceEditorDialog()
    {
        InitializeComponent();
    }

    public DataSourceEditorDialog(TableDataSource procedure)
    {
        InitializeComponent();
        this.procedure = procedure;
    }

    /// <summary>
    /// A null source keeps the editor empty.
    /// </summary>
    private void DataSourceEditorDialog_Load(object sender, EventArgs e)
    {
        if (procedure != null)
        {
            dataSourceEditor.SetDataSource(procedure);
        }
    }

    /// <summary>
    /// Any close other than OK, whether the Cancel button, Esc through CancelButton or the close
    /// box, cancels the editor's changes. An exception there is shown to the user instead of
    /// escaping the close.
    /// </summary>
    private void DataSourceEditorDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
        try
        {
            if (base.DialogResult != DialogResult.OK)
            {
                dataSourceEditor.CancelChanges();
            }
        }
        catch (Exception ex)
        {
            SnapHelper.ShowError(ex);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        cancelButton = new System.Windows.Forms.Button();
        okButton = new System.Windows.Forms.Button();
        dataSourceEditor = new App.Export.DataSourceTree();
        base.SuspendLayout();
        cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(402, 393);
        cancelButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        cancelButton.Name = Resources.UiStrings.mf();
        cancelButton.Size = new System.Drawing.Size(92, 30);
        cancelButton.TabIndex = 7;
        cancelButton.Text = Resources.UiStrings.mG();
        cancelButton.UseVisualStyleBackColor = true;
        okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        okButton.Location = new System.Drawing.Point(303, 393);
        okButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        okButton.Name = Resources.UiStrings.me();
        okButton.Size = new System.Drawing.Size(92, 30);
        okButton.TabIndex = 6;
        okButton.Text = Resources.UiStrings.mF();
        okButton.UseVisualStyleBackColor = true;
        dataSourceEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        dataSourceEditor.Location = new System.Drawing.Point(12, 12);
        dataSourceEditor.Name = Resources.UiStrings.VP();
        dataSourceEditor.SetDataSource((TableDataSource)null);
        dataSourceEditor.Size = new System.Drawing.Size(482, 375);
        dataSourceEditor.TabIndex = 8;
        base.AcceptButton = okButton;
        base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.CancelButton = cancelButton;
        base.ClientSize = new System.Drawing.Size(507, 435);
        base.Controls.Add(dataSourceEditor);
        base.Controls.Add(cancelButton);
        base.Controls.Add(okButton);
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        MinimumSize = new System.Drawing.Size(345, 202);
        base.Name = Resources.UiStrings.Vp();
        base.ShowInTaskbar = false;
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = Resources.UiStrings.VQ();
        base.FormClosed += DataSourceEditorDialog_FormClosed;
        base.Load += DataSourceEditorDialog_Load;
        base.ResumeLayout(false);
    }
}
