/*
 * Edits one table column through a two-column grid of labels and fields, filled from the column
 * when the dialog is built. On OK, HasChanges compares each field with the column. If anything
 * differs and the column's designer exists, every value is written back, objects are refreshed
 * after a rename, and one modification is recorded under the dialog's caption. The OK button's
 * DialogResult closes the dialog whether or not anything was written.
 */
using System.Drawing;
using System.Windows.Forms;
using ColumnDesigner;
using FastReport.Table;
using FastReport.Utils;

namespace App.Designer
{
    /// <summary>
    /// Dialog for editing a table column: name, width and its limits, auto size, visible,
    /// printable and tag. OK writes the changed values and records one undo step.
    /// </summary>
    internal class TableColumnEditorForm : PersistentForm
    {
        /// <summary>
        /// Source of the column and of the designer that RefreshObjects and SetModified go to.
        /// </summary>
        private readonly TableColumnDesigner component;

        private readonly TableColumn column;

        private readonly TableLayoutPanel panel = new TableLayoutPanel();

        private readonly TextBox textBoxName = new TextBox();

        private readonly UnitNumericBox numericWidth = new UnitNumericBox();

        private readonly UnitNumericBox numericMinWidth = new UnitNumericBox();

        private readonly UnitNumericBox numericMaxWidth = new UnitNumericBox();

        private readonly CheckBox checkBoxAutoSize = new CheckBox();

        private readonly CheckBox checkBoxVisible = new CheckBox();

        private readonly CheckBox checkBoxPrintable = new CheckBox();

        private readonly TextBox textBoxTag = new TextBox();

        public TableColumnEditorForm(TableColumnDesigner component)
        {
            this.component = component;
            column = (TableColumn)component.GetComponent();
            // The caption holds the column's name as it was at opening, and it is the text
            // SetModified receives, so renaming Column1 to Price is still recorded under the
            // caption with Column1.
            Text = Res.Get("TableColumnEditorForm,TableColumnEditor") + " " + column.Name;
            ClientSize = new Size(320, 290);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            panel.Dock = DockStyle.Fill;
            panel.Padding = new Padding(8);
            panel.ColumnCount = 2;
            // Labels take 40 percent of the width and fields 60. AddRow fills the cells left to
            // right, so each call makes one row.
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            AddRow("Name", textBoxName);
            AddRow("Width", numericWidth);
            AddRow("MinWidth", numericMinWidth);
            AddRow("MaxWidth", numericMaxWidth);
            AddRow("AutoSize", checkBoxAutoSize);
            AddRow("Visible", checkBoxVisible);
            AddRow("Printable", checkBoxPrintable);
            AddRow("Tag", textBoxTag);
            Controls.Add(panel);
            // AddOkCancel sets AcceptButton to its OK button, which the cast below relies on. The
            // Click handler runs before OK's DialogResult closes the form.
            ObjectEditorDialog.AddOkCancel(this);
            ((Button)AcceptButton).Click += OnOkClick;

            textBoxName.Text = column.Name;
            numericWidth.Value = column.Width;
            numericMinWidth.Value = column.MinWidth;
            numericMaxWidth.Value = column.MaxWidth;
            checkBoxAutoSize.Checked = column.AutoSize;
            checkBoxVisible.Checked = column.Visible;
            checkBoxPrintable.Checked = column.Printable;
            textBoxTag.Text = column.Tag;
        }

        private void AddRow(string name, Control control)
        {
            control.Dock = DockStyle.Fill;
            // Each label's text is looked up under "TableColumnEditorForm," plus the row name, for
            // example "TableColumnEditorForm,MinWidth".
            panel.Controls.Add(new Label { Text = Res.Get("TableColumnEditorForm," + name), AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(control);
        }

        bool HasChanges()
        {
            if (textBoxName.Text != column.Name) return true;
            // Widths are compared through MatchesValue rather than by reading Value back.
            if (!numericWidth.MatchesValue(column.Width)) return true;
            if (!numericMinWidth.MatchesValue(column.MinWidth)) return true;
            if (!numericMaxWidth.MatchesValue(column.MaxWidth)) return true;
            if (column.AutoSize != checkBoxAutoSize.Checked) return true;
            if (column.Visible != checkBoxVisible.Checked) return true;
            if (column.Printable != checkBoxPrintable.Checked) return true;
            if (column.Tag != textBoxTag.Text) return true;
            return false;
        }

        private void OnOkClick(object sender, System.EventArgs e)
        {
            // With no designer or nothing changed, the column is left as it is and no undo step is
            // recorded. The dialog still closes with OK.
            if (component.GetDesigner() == null || !HasChanges())
                return;
            // Taken before the name is written, since afterwards the two would always match.
            bool renamed = column.Name != textBoxName.Text;
            column.Name = textBoxName.Text;
            column.Width = numericWidth.Value;
            column.MinWidth = numericMinWidth.Value;
            column.MaxWidth = numericMaxWidth.Value;
            column.AutoSize = checkBoxAutoSize.Checked;
            column.Visible = checkBoxVisible.Checked;
            column.Printable = checkBoxPrintable.Checked;
            column.Tag = textBoxTag.Text;
            // RefreshObjects runs only on a rename; other edits go straight to SetModified.
            if (renamed)
                component.GetDesigner().RefreshObjects();
            component.GetDesigner().SetModified(Text);
        }
    }
}
