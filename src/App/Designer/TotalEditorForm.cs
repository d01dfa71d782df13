/*
 * Dialog for one report total. The constructor lists every DataBand of the report as a possible
 * evaluator, then shows either the given total's values or defaults: a unique name, reset checked
 * and the first band. OK writes the fields back, and for a new total it first creates one and adds
 * it to the dictionary. Cancel closes through the button's DialogResult, so nothing is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;
using FastReport.Utils;
using Resources;

namespace App.Designer
{
    /// <summary>
    /// Edits a total of the report dictionary: its name, expression, the data band that evaluates
    /// it, and whether it is reset after printing. Without a total, OK adds a new one.
    /// </summary>
    internal class TotalEditorForm : PersistentForm
    {
        private readonly DesignSurface surface;
        /// <summary>
        /// Null for a new total until OK creates it; after that it is the total that was added.
        /// </summary>
        private Total total;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label expressionLabel;
        private TextBox expressionTextBox;
        private Label evaluatorLabel;
        private ComboBox evaluatorComboBox;
        private CheckBox resetCheckBox;
        private Button okButton;
        private Button cancelButton;

        public TotalEditorForm(DesignSurface surface)
            : this(surface, null)
        {
        }

        public TotalEditorForm(DesignSurface surface, Total total)
        {
            InitializeComponent();
            this.surface = surface;
            this.total = total;
            Report report = surface.GetReport();
            // The bands appear in AllObjects order, which decides which band the default selection
            // picks.
            foreach (Base obj in report.AllObjects)
            {
                if (obj is DataBand)
                    evaluatorComboBox.Items.Add(obj);
            }
            if (total != null)
            {
                nameTextBox.Text = total.Name;
                expressionTextBox.Text = total.Expression;
                // If the total's evaluator is null or not among the listed bands, no band is
                // selected.
                evaluatorComboBox.SelectedItem = total.Evaluator;
                resetCheckBox.Checked = total.ResetAfterPrint;
            }
            else
            {
                nameTextBox.Text = report.Dictionary.CreateUniqueName(nameof(Total));
                resetCheckBox.Checked = true;
                // A report with no data band leaves the list empty and unselected.
                if (evaluatorComboBox.Items.Count > 0)
                    evaluatorComboBox.SelectedIndex = 0;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // An empty name keeps the dialog open and changes nothing, because DialogResult is not
            // set.
            if (nameTextBox.Text == "")
                return;
            if (total == null)
            {
                total = new Total();
                // The new total joins the dictionary before its fields are set, and only on OK.
                surface.GetReport().Dictionary.Totals.Add(total);
            }
            total.Name = nameTextBox.Text;
            total.Expression = expressionTextBox.Text;
            // No selection gives a null evaluator.
            total.Evaluator = evaluatorComboBox.SelectedItem as DataBand;
            total.ResetAfterPrint = resetCheckBox.Checked;
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.expressionLabel = new Label();
            this.expressionTextBox = new TextBox();
            this.evaluatorLabel = new Label();
            this.evaluatorComboBox = new ComboBox();
            this.resetCheckBox = new CheckBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // nameLabel
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(12, 15);
            this.nameLabel.Text = Res.Get("TotalEditorForm,Name");
            // nameTextBox
            this.nameTextBox.Location = new Point(120, 12);
            this.nameTextBox.Size = new Size(292, 23);
            this.nameTextBox.TabIndex = 0;
            // expressionLabel
            this.expressionLabel.AutoSize = true;
            this.expressionLabel.Location = new Point(12, 47);
            this.expressionLabel.Text = Res.Get("TotalEditorForm,Expression");
            // expressionTextBox
            this.expressionTextBox.Location = new Point(120, 44);
            this.expressionTextBox.Size = new Size(292, 23);
            this.expressionTextBox.TabIndex = 1;
            // evaluatorLabel
            this.evaluatorLabel.AutoSize = true;
            this.evaluatorLabel.Location = new Point(12, 79);
            this.evaluatorLabel.Text = Res.Get("TotalEditorForm,Evaluator");
            // evaluatorComboBox
            this.evaluatorComboBox.DisplayMember = "Name";
            this.evaluatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.evaluatorComboBox.Location = new Point(120, 76);
            this.evaluatorComboBox.Size = new Size(292, 23);
            this.evaluatorComboBox.TabIndex = 2;
            // resetCheckBox
            this.resetCheckBox.AutoSize = true;
            this.resetCheckBox.Location = new Point(120, 110);
            this.resetCheckBox.TabIndex = 3;
            this.resetCheckBox.Text = Res.Get("TotalEditorForm,ResetAfterPrint");
            // okButton
            this.okButton.Location = new Point(221, 145);
            this.okButton.Size = new Size(92, 30);
            this.okButton.TabIndex = 4;
            this.okButton.Text = UiStrings.mF();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // cancelButton
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(320, 145);
            this.cancelButton.Size = new Size(92, 30);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = UiStrings.mG();
            this.cancelButton.UseVisualStyleBackColor = true;
            // TotalEditorForm
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 187);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.expressionLabel);
            this.Controls.Add(this.expressionTextBox);
            this.Controls.Add(this.evaluatorLabel);
            this.Controls.Add(this.evaluatorComboBox);
            this.Controls.Add(this.resetCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Res.Get("TotalEditorForm,TotalEditor");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
