using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Designer;
using FastReport.Data;
using FastReport.Utils;
using Resources;

namespace Dialogs
{
    /// <summary>
    /// Edits a query data source: its name, its SQL text and the parameters the SQL refers to
    /// (a parameter is written in the SQL with the connection's prefix, e.g. @name). OK reads the
    /// schema with the new text; on failure the old values come back and the dialog stays open.
    /// </summary>
    internal class FrmSqlQueryDesigner : PersistentForm
    {
        private readonly TableDataSource table;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label sqlLabel;
        private TextBox sqlTextBox;
        private Label parametersLabel;
        private DataGridView parametersGrid;
        private Button okButton;
        private Button cancelButton;

        public FrmSqlQueryDesigner(TableDataSource table)
        {
            InitializeComponent();
            this.table = table;
            nameTextBox.Text = table.Alias;
            sqlTextBox.Text = table.SelectCommand;
            foreach (Parameter parameter in table.Parameters)
                parametersGrid.Rows.Add(parameter.Name, parameter.Value);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The old values are taken before any edit so that a failed schema read can put them
            // back. The copied list is needed because Parameters is cleared below.
            string oldAlias = table.Alias;
            string oldSql = table.SelectCommand;
            List<Parameter> oldParameters = new List<Parameter>(table.Parameters);

            // An empty name keeps the old alias.
            if (nameTextBox.Text != "")
                table.Alias = nameTextBox.Text;
            table.SelectCommand = sqlTextBox.Text;
            table.Parameters.Clear();
            foreach (DataGridViewRow row in parametersGrid.Rows)
            {
                // The grid's new-row placeholder and rows without a name are skipped. A null cell
                // converts to "" here.
                if (row.IsNewRow || Convert.ToString(row.Cells[0].Value) == "")
                    continue;
                Parameter parameter = new Parameter(Convert.ToString(row.Cells[0].Value));
                parameter.Value = row.Cells[1].Value;
                table.Parameters.Add(parameter);
            }

            try
            {
                // Any exception restores the old values and keeps the dialog open.
                table.InitSchema();
            }
            catch (Exception ex)
            {
                table.Alias = oldAlias;
                table.SelectCommand = oldSql;
                table.Parameters.Clear();
                // The original Parameter objects come back, not ones rebuilt from the grid.
                foreach (Parameter parameter in oldParameters)
                    table.Parameters.Add(parameter);
                SnapHelper.ShowMessage(ex.Message);
                return;
            }
            // This is set only on success, and setting it closes the dialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.sqlLabel = new Label();
            this.sqlTextBox = new TextBox();
            this.parametersLabel = new Label();
            this.parametersGrid = new DataGridView();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // nameLabel
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(12, 15);
            this.nameLabel.Text = Res.Get("FrmSqlQueryDesigner,Name");
            // nameTextBox
            this.nameTextBox.Location = new Point(110, 12);
            this.nameTextBox.Size = new Size(442, 23);
            this.nameTextBox.TabIndex = 0;
            // sqlLabel
            this.sqlLabel.AutoSize = true;
            this.sqlLabel.Location = new Point(12, 45);
            this.sqlLabel.Text = Res.Get("FrmSqlQueryDesigner,SQL");
            // sqlTextBox
            this.sqlTextBox.AcceptsReturn = true;
            this.sqlTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sqlTextBox.Font = new Font(FontFamily.GenericMonospace, 9f);
            this.sqlTextBox.Location = new Point(12, 65);
            this.sqlTextBox.Multiline = true;
            this.sqlTextBox.ScrollBars = ScrollBars.Both;
            this.sqlTextBox.Size = new Size(540, 200);
            this.sqlTextBox.TabIndex = 1;
            this.sqlTextBox.WordWrap = false;
            // parametersLabel
            this.parametersLabel.AutoSize = true;
            this.parametersLabel.Location = new Point(12, 275);
            this.parametersLabel.Text = Res.Get("FrmSqlQueryDesigner,Parameters");
            // parametersGrid
            this.parametersGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.parametersGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.parametersGrid.ColumnCount = 2;
            this.parametersGrid.Columns[0].HeaderText = Res.Get("FrmSqlQueryDesigner,Name");
            this.parametersGrid.Columns[1].HeaderText = Res.Get("FrmSqlQueryDesigner,Value");
            this.parametersGrid.Location = new Point(12, 295);
            this.parametersGrid.Size = new Size(540, 120);
            this.parametersGrid.TabIndex = 2;
            // okButton
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(361, 425);
            this.okButton.Size = new Size(92, 30);
            this.okButton.TabIndex = 3;
            this.okButton.Text = UiStrings.mF();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // cancelButton
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(460, 425);
            this.cancelButton.Size = new Size(92, 30);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = UiStrings.mG();
            this.cancelButton.UseVisualStyleBackColor = true;
            // FrmSqlQueryDesigner
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(564, 467);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.sqlLabel);
            this.Controls.Add(this.sqlTextBox);
            this.Controls.Add(this.parametersLabel);
            this.Controls.Add(this.parametersGrid);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Res.Get("FrmSqlQueryDesigner,QueryWizard");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
