using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using App.Designer;
using FastReport.Utils;
using Resources;

namespace App.Connections
{
    /// <summary>
    /// The "advanced" connection dialog: every key of the connection-string builder in a property
    /// grid. The grid edits the builder passed in directly, so after Cancel the callers undo them.
    /// </summary>
    internal class AdvancedConnectionForm : PersistentForm
    {
        private PropertyGrid propertyGrid;
        private Button okButton;
        private Button cancelButton;

        public AdvancedConnectionForm(DbConnectionStringBuilder builder)
        {
            InitializeComponent();
            // The builder itself becomes the grid's object, not a copy, so each edit lands in it
            // at once, whatever button closes the dialog.
            propertyGrid.SelectedObject = builder;
        }

        private void InitializeComponent()
        {
            this.propertyGrid = new PropertyGrid();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // propertyGrid
            this.propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.propertyGrid.Location = new Point(12, 12);
            this.propertyGrid.Size = new Size(420, 400);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            // okButton
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(241, 420);
            this.okButton.Size = new Size(92, 30);
            this.okButton.TabIndex = 1;
            this.okButton.Text = UiStrings.mF();
            this.okButton.UseVisualStyleBackColor = true;
            // cancelButton
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(340, 420);
            this.cancelButton.Size = new Size(92, 30);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = UiStrings.mG();
            this.cancelButton.UseVisualStyleBackColor = true;
            // AdvancedConnectionForm
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 462);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Res.Get("AdvancedConnectionForm,Advanced");
            this.ResumeLayout(false);
        }
    }
}
