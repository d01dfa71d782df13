/*
 * Dialog for creating or changing a data relation. The constructor fills both data source pickers
 * with the enabled tables of every connection. It then loads the relation's name, sources and
 * column pairs, or, for a new relation, a unique name and a preset parent. Picking a source passes
 * both selections to the mapping panel. OK checks the inputs, creates and registers the relation
 * if needed, converts the chosen aliases back to column names, marks the report modified and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;
using FastReport.Utils;
using Resources;

namespace App.Designer
{
    /// <summary>
    /// Edits a relation of the report dictionary: its name, parent and child data sources and the
    /// pairs of columns that join them. Without a relation, OK adds a new one whose parent starts
    /// as the given data source. The relation stores column names; the pickers show aliases.
    /// </summary>
    internal class RelationEditorDialog : PersistentForm
    {
        private readonly DesignSurface surface;
        /// <summary>
        /// Null while a new relation is being created; OK then sets it to the relation it added.
        /// </summary>
        private Relation relation;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label parentLabel;
        private ComboBox parentComboBox;
        private Label childLabel;
        private ComboBox childComboBox;
        private Label columnsLabel;
        private Panel columnsPanel;
        private DataSourceMappingPanel mappingPanel;
        private Button okButton;
        private Button cancelButton;

        public RelationEditorDialog(DesignSurface surface, Relation relation, DataSourceBase dataSource)
        {
            // Controls and their change handlers must exist first. Setting SelectedItem below
            // raises SelectedIndexChanged, which hands the sources to the mapping panel before
            // rows are added.
            InitializeComponent();
            this.surface = surface;
            this.relation = relation;

            Report report = surface.GetReport();
            foreach (DataConnectionBase connection in report.Dictionary.Connections)
            {
                foreach (TableDataSource table in connection.Tables)
                {
                    if (table.Enabled)
                        AddDataSource(table);
                }
            }

            if (relation != null)
            {
                nameTextBox.Text = relation.Name;
                parentComboBox.SelectedItem = relation.ParentDataSource;
                childComboBox.SelectedItem = relation.ChildDataSource;
                // Pairs are read up to the shorter of the two column arrays, each side shown by
                // its alias.
                for (int i = 0; i < relation.ParentColumns.Length && i < relation.ChildColumns.Length; i++)
                {
                    mappingPanel.AddRow(GetAlias(relation.ParentDataSource, relation.ParentColumns[i]),
                        GetAlias(relation.ChildDataSource, relation.ChildColumns[i]));
                }
            }
            else
            {
                nameTextBox.Text = report.Dictionary.CreateUniqueName(nameof(Relation));
                // A given data source that is not already listed is added to both pickers so it
                // can be preselected as parent.
                if (dataSource != null && !parentComboBox.Items.Contains(dataSource))
                {
                    parentComboBox.Items.Add(dataSource);
                    childComboBox.Items.Add(dataSource);
                }
                parentComboBox.SelectedItem = dataSource;
            }
            mappingPanel.EnsureRow();
        }

        /// <summary>
        /// Lists a data source and the data sources nested in its columns.
        /// </summary>
        private void AddDataSource(DataSourceBase dataSource)
        {
            parentComboBox.Items.Add(dataSource);
            childComboBox.Items.Add(dataSource);
            foreach (Column column in dataSource.Columns)
            {
                // Nested sources are listed whether or not they are enabled; only top-level tables
                // are filtered.
                if (column is DataSourceBase nested)
                    AddDataSource(nested);
            }
        }

        private static string GetAlias(DataSourceBase dataSource, string name)
        {
            foreach (Column column in dataSource.Columns)
            {
                if (column.Name == name)
                    return column.Alias;
            }
            // A name with no matching column is shown as it is.
            return name;
        }

        private static string[] GetNames(DataSourceBase dataSource, string[] aliases)
        {
            List<string> names = new List<string>();
            // An alias with no matching column is skipped, so the result can be shorter than the
            // input. The first column with that alias wins.
            foreach (string alias in aliases)
            {
                foreach (Column column in dataSource.Columns)
                {
                    if (column.Alias == alias)
                    {
                        names.Add(column.Name);
                        break;
                    }
                }
            }
            return names.ToArray();
        }

        private void DataSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mappingPanel.FirstDataSource = parentComboBox.SelectedItem as DataSourceBase;
            mappingPanel.SecondDataSource = childComboBox.SelectedItem as DataSourceBase;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            DataSourceBase parent = parentComboBox.SelectedItem as DataSourceBase;
            DataSourceBase child = childComboBox.SelectedItem as DataSourceBase;
            // With no parent, no child or an empty name, the click does nothing and the dialog
            // stays open.
            if (parent == null || child == null || nameTextBox.Text == "")
                return;

            if (relation == null)
            {
                relation = new Relation();
                surface.GetReport().Dictionary.Relations.Add(relation);
            }
            relation.Name = nameTextBox.Text;
            relation.ParentDataSource = parent;
            relation.ChildDataSource = child;
            relation.ParentColumns = GetNames(parent, mappingPanel.GetFirstAliases);
            relation.ChildColumns = GetNames(child, mappingPanel.GetSecondAliases);
            surface.SetModified(Text);
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.parentLabel = new Label();
            this.parentComboBox = new ComboBox();
            this.childLabel = new Label();
            this.childComboBox = new ComboBox();
            this.columnsLabel = new Label();
            this.columnsPanel = new Panel();
            this.mappingPanel = new DataSourceMappingPanel();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // nameLabel
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(12, 15);
            this.nameLabel.Text = Res.Get("RelationEditorDialog,Name");
            // nameTextBox
            this.nameTextBox.Location = new Point(130, 12);
            this.nameTextBox.Size = new Size(335, 23);
            this.nameTextBox.TabIndex = 0;
            // parentLabel
            this.parentLabel.AutoSize = true;
            this.parentLabel.Location = new Point(12, 47);
            this.parentLabel.Text = Res.Get("RelationEditorDialog,Parent");
            // parentComboBox
            this.parentComboBox.DisplayMember = "Alias";
            this.parentComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.parentComboBox.Location = new Point(130, 44);
            this.parentComboBox.Size = new Size(335, 23);
            this.parentComboBox.TabIndex = 1;
            this.parentComboBox.SelectedIndexChanged += new EventHandler(this.DataSourceComboBox_SelectedIndexChanged);
            // childLabel
            this.childLabel.AutoSize = true;
            this.childLabel.Location = new Point(12, 79);
            this.childLabel.Text = Res.Get("RelationEditorDialog,Child");
            // childComboBox
            this.childComboBox.DisplayMember = "Alias";
            this.childComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.childComboBox.Location = new Point(130, 76);
            this.childComboBox.Size = new Size(335, 23);
            this.childComboBox.TabIndex = 2;
            this.childComboBox.SelectedIndexChanged += new EventHandler(this.DataSourceComboBox_SelectedIndexChanged);
            // columnsLabel
            this.columnsLabel.AutoSize = true;
            this.columnsLabel.Location = new Point(12, 111);
            this.columnsLabel.Text = Res.Get("RelationEditorDialog,Columns");
            // columnsPanel
            this.columnsPanel.AutoScroll = true;
            this.columnsPanel.BorderStyle = BorderStyle.FixedSingle;
            this.columnsPanel.Location = new Point(12, 131);
            this.columnsPanel.Size = new Size(453, 160);
            this.columnsPanel.TabIndex = 3;
            this.columnsPanel.Controls.Add(this.mappingPanel);
            // mappingPanel
            this.mappingPanel.Location = new Point(0, 0);
            this.mappingPanel.Width = 430;
            // okButton
            this.okButton.Location = new Point(274, 301);
            this.okButton.Size = new Size(92, 30);
            this.okButton.TabIndex = 4;
            this.okButton.Text = UiStrings.mF();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // cancelButton
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(373, 301);
            this.cancelButton.Size = new Size(92, 30);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = UiStrings.mG();
            this.cancelButton.UseVisualStyleBackColor = true;
            // RelationEditorDialog
            this.CancelButton = this.cancelButton;
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(477, 343);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.parentLabel);
            this.Controls.Add(this.parentComboBox);
            this.Controls.Add(this.childLabel);
            this.Controls.Add(this.childComboBox);
            this.Controls.Add(this.columnsLabel);
            this.Controls.Add(this.columnsPanel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Res.Get("RelationEditorDialog,RelationEditor");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
