/*
 * Lets the user edit a table data source's alias and its tree of columns. The data source passed
 * to the constructor is the shared state. Load copies its Alias into the text box and hands it to
 * the tree control. Clicking OK writes the text box back to Alias. When the dialog closes with a
 * Cancel result, the tree is asked to undo its changes.
 */
using System;
using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// Dialog for editing FastReport.Data.TableDataSource.
    /// </summary>
    internal partial class DataSourceEditorForm : App.Designer.PersistentForm
    {
        /// <summary>
        /// Only the second constructor sets this, and Form_Load reads it, so the form must be built
        /// with a data source before it is shown.
        /// </summary>
        FastReport.Data.TableDataSource dataSource = null;

        /// <summary>
        /// Initializes a new instance of the DataSourceEditorForm class.
        /// </summary>
        public DataSourceEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the DataSourceEditorForm class.
        /// </summary>
        /// <param name="g">TableDataSource.</param>
        public DataSourceEditorForm(FastReport.Data.TableDataSource g)
        {
            InitializeComponent();
            dataSource = g;
        }

        /// <summary>
        /// Handles Load event.
        /// </summary>
        /// <param name="g">Event source.</param>
        /// <param name="h">Event data.</param>
        void Form_Load(object g, EventArgs h)
        {
            aliasTextBox.Text = dataSource.Alias;
            // The tree works directly on this object, so edits made there are reverted only
            // through CancelChanges in Form_FormClosing.
            dataSourceTree.SetDataSource(dataSource);
        }

        /// <summary>
        /// Handles Click event.
        /// </summary>
        /// <param name="g">Event source.</param>
        /// <param name="h">Event data.</param>
        void OkButton_Click(object g, EventArgs h)
        {
            // The alias is copied only here, so closing with Cancel leaves Alias unchanged; the
            // button's DialogResult of OK then closes the dialog.
            dataSource.Alias = aliasTextBox.Text;
        }

        void Form_FormClosing(object g, FormClosingEventArgs h)
        {
            try
            {
                // Cancel is the result of the Cancel button, of Escape through CancelButton, and
                // of the close box on a modal dialog, so all three revert the tree.
                if (DialogResult == DialogResult.Cancel)
                    dataSourceTree.CancelChanges();
            }
            catch(Exception exc)
            {
                // The error is reported and not rethrown, and Cancel is never set, so the form
                // still closes.
                App.Designer.SnapHelper.ShowError(exc);
            }
        }
    }

    partial class DataSourceEditorForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label aliasLabel;
        private System.Windows.Forms.TextBox aliasTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private App.Export.DataSourceTree dataSourceTree;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            aliasLabel = new System.Windows.Forms.Label();
            aliasTextBox = new System.Windows.Forms.TextBox();
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            dataSourceTree = new App.Export.DataSourceTree();
            SuspendLayout();
            // 
            // aliasLabel
            // 
            aliasLabel.AutoSize = true;
            aliasLabel.Location = new System.Drawing.Point(13, 14);
            aliasLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            aliasLabel.Name = Resources.UiStrings.AliasLabelName();
            aliasLabel.Size = new System.Drawing.Size(73, 15);
            aliasLabel.TabIndex = 0;
            aliasLabel.Text = Resources.UiStrings.AliasLabelText();
            // 
            // aliasTextBox
            // 
            aliasTextBox.Location = new System.Drawing.Point(94, 11);
            aliasTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            aliasTextBox.Name = Resources.UiStrings.AliasTextBoxName();
            aliasTextBox.Size = new System.Drawing.Size(462, 23);
            aliasTextBox.TabIndex = 1;
            // 
            // okButton
            // 
            okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(364, 488);
            okButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            okButton.Name = Resources.UiStrings.OkButtonName();
            okButton.Size = new System.Drawing.Size(92, 30);
            okButton.TabIndex = 7;
            okButton.Text = Resources.UiStrings.OkButtonText();
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(OkButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(464, 488);
            cancelButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            cancelButton.Name = Resources.UiStrings.CancelButtonName();
            cancelButton.Size = new System.Drawing.Size(92, 30);
            cancelButton.TabIndex = 8;
            cancelButton.Text = Resources.UiStrings.CancelButtonText();
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // dataSourceTree
            // 
            dataSourceTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            dataSourceTree.Location = new System.Drawing.Point(12, 40);
            dataSourceTree.Name = Resources.UiStrings.DataSourceTreeName();
            dataSourceTree.Size = new System.Drawing.Size(548, 442);
            dataSourceTree.TabIndex = 9;
            dataSourceTree.SetDataSource(null);
            // 
            // DataSourceEditorForm
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(572, 530);
            Controls.Add(dataSourceTree);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(aliasLabel);
            Controls.Add(aliasTextBox);
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(200, 150);
            Name = Resources.UiStrings.DataSourceEditorFormName();
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = Resources.UiStrings.DataSourceEditorFormTitle();
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form_FormClosing);
            Load += new System.EventHandler(Form_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
