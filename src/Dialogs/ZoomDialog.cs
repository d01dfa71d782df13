/*
 * Dialog that lets the user pick a zoom scale in one of three modes and returns it through
 * RestoreFormLayout, with IsManualScale telling whether custom mode was chosen. Screen and custom
 * modes take the ratio of the target field to the value field, while percent mode reads the value
 * field as a percentage. The value field is shared: each mode switch reloads it from that mode's
 * remembered number, and its change handler stores edits back, so screen/custom and percent keep
 * separate values. Results are set only when OK is clicked; otherwise the defaults of 1 and false
 * remain.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Designer;

namespace Dialogs;

internal class ZoomDialog : PersistentForm
{
    private Label titleLabel;

    private Button okButton;

    private Button cancelButton;

    private Label descriptionLabel;

    private GroupBox scaleGroupBox;

    private RadioButton screenRadioButton;

    private Label valueLabel;

    private Label resultLabel;

    private NumericUpDown targetNumericUpDown;

    private Label targetLabel;

    private NumericUpDown valueNumericUpDown;

    private RadioButton percentRadioButton;

    private RadioButton customRadioButton;

    private Label unitLabel;

    private Label hintLabel;

    /// <summary>
    /// Remembered for screen and custom modes and reloaded into the value field when either is
    /// chosen.
    /// </summary>
    private int dpiValue = 96;

    private int percentValue = 100;

    private bool manualScale = false;

    /// <summary>
    /// Result read through RestoreFormLayout; stays 1 unless OK is clicked.
    /// </summary>
    private float scale = 1f;

    private IContainer components = null;

    public bool IsManualScale() => manualScale;

    public float RestoreFormLayout() => scale;

    public ZoomDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Checking the screen button raises its CheckedChanged, so UpdateControls fills the fields
    /// when the dialog opens.
    /// </summary>
    private void ZoomDialog_Load(object sender, EventArgs e)
    {
        screenRadioButton.Checked = true;
    }

    /// <summary>
    /// Both fields have a minimum of 1, so the divisor is never zero. With the defaults, 300 / 96 =
    /// 3.125.
    /// </summary>
    private float GetRatio()
    {
        return (float)targetNumericUpDown.Value / (float)valueNumericUpDown.Value;
    }

    /// <summary>
    /// Truncates rather than rounds: 3.125 gives 312 followed by the suffix string.
    /// </summary>
    private string FormatPercent()
    {
        float num = GetRatio() * 100f;
        return ((int)num).ToString() + Resources.UiStrings.BX();
    }

    /// <summary>
    /// Reads whichever button is checked, so it does not matter which button raised the event. If
    /// setting Value changes it, valueNumericUpDown_ValueChanged runs and stores the same number
    /// back into that mode's field.
    /// </summary>
    private void UpdateControls()
    {
        if (screenRadioButton.Checked)
        {
            valueLabel.Text = Resources.UiStrings.VC();
            valueNumericUpDown.Value = dpiValue;
            unitLabel.Visible = false;
            targetLabel.Visible = true;
            targetNumericUpDown.Visible = true;
            resultLabel.Visible = true;
            resultLabel.Text = FormatPercent();
            hintLabel.Visible = true;
        }
        else if (percentRadioButton.Checked)
        {
            valueLabel.Text = Resources.UiStrings.Vc();
            valueNumericUpDown.Value = percentValue;
            unitLabel.Visible = false;
            targetLabel.Visible = false;
            targetNumericUpDown.Visible = false;
            resultLabel.Visible = false;
            hintLabel.Visible = true;
        }
        else
        {
            // Custom mode shows the same fields as screen mode, except the hint.
            valueLabel.Text = Resources.UiStrings.VC();
            valueNumericUpDown.Value = dpiValue;
            unitLabel.Visible = false;
            targetLabel.Visible = true;
            targetNumericUpDown.Visible = true;
            resultLabel.Visible = true;
            resultLabel.Text = FormatPercent();
            hintLabel.Visible = false;
        }
    }

    private void screenRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateControls();
    }

    private void percentRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateControls();
    }

    private void customRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        UpdateControls();
    }

    /// <summary>
    /// In percent mode an edit goes to percentValue only; otherwise it goes to dpiValue and the
    /// shown percentage is recomputed.
    /// </summary>
    private void valueNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        if (percentRadioButton.Checked)
        {
            percentValue = (int)valueNumericUpDown.Value;
            return;
        }

        dpiValue = (int)valueNumericUpDown.Value;
        resultLabel.Text = FormatPercent();
    }

    private void targetNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        resultLabel.Text = FormatPercent();
    }

    /// <summary>
    /// Screen and custom give target / value, e.g. 300 / 96 = 3.125; percent gives value / 100,
    /// e.g. 150 gives 1.5. Only custom mode sets manualScale.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
        if (screenRadioButton.Checked)
        {
            scale = GetRatio();
            manualScale = false;
        }
        else if (percentRadioButton.Checked)
        {
            scale = (float)valueNumericUpDown.Value / 100f;
            manualScale = false;
        }
        else
        {
            scale = GetRatio();
            manualScale = true;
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

    /// <summary>
    /// The value field starts at 1 and the target field at 300; both range from 1 to 10000.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoomDialog));
        titleLabel = new Label();
        okButton = new Button();
        cancelButton = new Button();
        descriptionLabel = new Label();
        scaleGroupBox = new GroupBox();
        unitLabel = new Label();
        resultLabel = new Label();
        targetNumericUpDown = new NumericUpDown();
        targetLabel = new Label();
        valueNumericUpDown = new NumericUpDown();
        valueLabel = new Label();
        screenRadioButton = new RadioButton();
        percentRadioButton = new RadioButton();
        customRadioButton = new RadioButton();
        hintLabel = new Label();
        scaleGroupBox.SuspendLayout();
        targetNumericUpDown.BeginInit();
        valueNumericUpDown.BeginInit();
        base.SuspendLayout();
        titleLabel.AutoSize = true;
        titleLabel.Font = new System.Drawing.Font(Resources.UiStrings.BE(), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        titleLabel.Location = new System.Drawing.Point(14, 10);
        titleLabel.Margin = new Padding(4, 0, 4, 0);
        titleLabel.Name = Resources.UiStrings.VD();
        titleLabel.Size = new System.Drawing.Size(152, 20);
        titleLabel.TabIndex = 0;
        titleLabel.Text = Resources.UiStrings.Vd();
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new System.Drawing.Point(340, 239);
        okButton.Margin = new Padding(4, 3, 4, 3);
        okButton.Name = Resources.UiStrings.me();
        okButton.Size = new System.Drawing.Size(92, 30);
        okButton.TabIndex = 11;
        okButton.Text = Resources.UiStrings.mF();
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += okButton_Click;
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(438, 239);
        cancelButton.Margin = new Padding(4, 3, 4, 3);
        cancelButton.Name = Resources.UiStrings.mf();
        cancelButton.Size = new System.Drawing.Size(92, 30);
        cancelButton.TabIndex = 10;
        cancelButton.Text = Resources.UiStrings.mG();
        cancelButton.UseVisualStyleBackColor = true;
        descriptionLabel.Location = new System.Drawing.Point(14, 33);
        descriptionLabel.Margin = new Padding(4, 0, 4, 0);
        descriptionLabel.Name = Resources.UiStrings.VE();
        descriptionLabel.Size = new System.Drawing.Size(516, 91);
        descriptionLabel.TabIndex = 12;
        descriptionLabel.Text = resources.GetString(Resources.UiStrings.Ve());
        scaleGroupBox.Controls.Add(unitLabel);
        scaleGroupBox.Controls.Add(resultLabel);
        scaleGroupBox.Controls.Add(targetNumericUpDown);
        scaleGroupBox.Controls.Add(targetLabel);
        scaleGroupBox.Controls.Add(valueNumericUpDown);
        scaleGroupBox.Controls.Add(valueLabel);
        scaleGroupBox.Location = new System.Drawing.Point(44, 155);
        scaleGroupBox.Margin = new Padding(4, 3, 4, 3);
        scaleGroupBox.Name = Resources.UiStrings.VF();
        scaleGroupBox.Padding = new Padding(4, 3, 4, 3);
        scaleGroupBox.Size = new System.Drawing.Size(485, 63);
        scaleGroupBox.TabIndex = 13;
        scaleGroupBox.TabStop = false;
        scaleGroupBox.Text = Resources.UiStrings.Vf();
        unitLabel.AutoSize = true;
        unitLabel.Location = new System.Drawing.Point(192, 30);
        unitLabel.Margin = new Padding(4, 0, 4, 0);
        unitLabel.Name = Resources.UiStrings.VG();
        unitLabel.Size = new System.Drawing.Size(17, 15);
        unitLabel.TabIndex = 5;
        unitLabel.Text = Resources.UiStrings.BX();
        resultLabel.AutoSize = true;
        resultLabel.Location = new System.Drawing.Point(386, 30);
        resultLabel.Margin = new Padding(4, 0, 4, 0);
        resultLabel.Name = Resources.UiStrings.Vg();
        resultLabel.Size = new System.Drawing.Size(44, 15);
        resultLabel.TabIndex = 4;
        resultLabel.Text = Resources.UiStrings.VH();
        resultLabel.Visible = false;
        targetNumericUpDown.Location = new System.Drawing.Point(293, 27);
        targetNumericUpDown.Margin = new Padding(4, 3, 4, 3);
        targetNumericUpDown.Maximum = new decimal(new int[4] { 10000, 0, 0, 0 });
        targetNumericUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
        targetNumericUpDown.Name = Resources.UiStrings.Vh();
        targetNumericUpDown.Size = new System.Drawing.Size(74, 23);
        targetNumericUpDown.TabIndex = 3;
        targetNumericUpDown.Value = new decimal(new int[4] { 300, 0, 0, 0 });
        targetNumericUpDown.ValueChanged += targetNumericUpDown_ValueChanged;
        targetLabel.AutoSize = true;
        targetLabel.Location = new System.Drawing.Point(224, 30);
        targetLabel.Margin = new Padding(4, 0, 4, 0);
        targetLabel.Name = Resources.UiStrings.VI();
        targetLabel.Size = new System.Drawing.Size(55, 15);
        targetLabel.TabIndex = 2;
        targetLabel.Text = Resources.UiStrings.Vi();
        valueNumericUpDown.Location = new System.Drawing.Point(115, 27);
        valueNumericUpDown.Margin = new Padding(4, 3, 4, 3);
        valueNumericUpDown.Maximum = new decimal(new int[4] { 10000, 0, 0, 0 });
        valueNumericUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
        valueNumericUpDown.Name = Resources.UiStrings.VJ();
        valueNumericUpDown.Size = new System.Drawing.Size(74, 23);
        valueNumericUpDown.TabIndex = 1;
        valueNumericUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
        valueNumericUpDown.ValueChanged += valueNumericUpDown_ValueChanged;
        valueLabel.AutoSize = true;
        valueLabel.Location = new System.Drawing.Point(23, 30);
        valueLabel.Margin = new Padding(4, 0, 4, 0);
        valueLabel.Name = Resources.UiStrings.Vj();
        valueLabel.Size = new System.Drawing.Size(73, 15);
        valueLabel.TabIndex = 0;
        valueLabel.Text = Resources.UiStrings.VK();
        screenRadioButton.AutoSize = true;
        screenRadioButton.Location = new System.Drawing.Point(18, 128);
        screenRadioButton.Margin = new Padding(4, 3, 4, 3);
        screenRadioButton.Name = Resources.UiStrings.Vk();
        screenRadioButton.Size = new System.Drawing.Size(87, 19);
        screenRadioButton.TabIndex = 14;
        screenRadioButton.Text = Resources.UiStrings.VL();
        screenRadioButton.UseVisualStyleBackColor = true;
        screenRadioButton.CheckedChanged += screenRadioButton_CheckedChanged;
        percentRadioButton.AutoSize = true;
        percentRadioButton.Location = new System.Drawing.Point(144, 128);
        percentRadioButton.Margin = new Padding(4, 3, 4, 3);
        percentRadioButton.Name = Resources.UiStrings.Vl();
        percentRadioButton.Size = new System.Drawing.Size(81, 19);
        percentRadioButton.TabIndex = 15;
        percentRadioButton.Text = Resources.UiStrings.VM();
        percentRadioButton.UseVisualStyleBackColor = true;
        percentRadioButton.CheckedChanged += percentRadioButton_CheckedChanged;
        customRadioButton.AutoSize = true;
        customRadioButton.Location = new System.Drawing.Point(275, 128);
        customRadioButton.Margin = new Padding(4, 3, 4, 3);
        customRadioButton.Name = Resources.UiStrings.Vm();
        customRadioButton.Size = new System.Drawing.Size(101, 19);
        customRadioButton.TabIndex = 16;
        customRadioButton.Text = Resources.UiStrings.VN();
        customRadioButton.UseVisualStyleBackColor = true;
        customRadioButton.CheckedChanged += customRadioButton_CheckedChanged;
        hintLabel.AutoSize = true;
        hintLabel.Location = new System.Drawing.Point(23, 222);
        hintLabel.Margin = new Padding(4, 0, 4, 0);
        hintLabel.Name = Resources.UiStrings.Vn();
        hintLabel.Size = new System.Drawing.Size(210, 15);
        hintLabel.TabIndex = 17;
        hintLabel.Text = Resources.UiStrings.VO();
        base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.CancelButton = cancelButton;
        base.ClientSize = new System.Drawing.Size(544, 283);
        base.Controls.Add(hintLabel);
        base.Controls.Add(customRadioButton);
        base.Controls.Add(percentRadioButton);
        base.Controls.Add(screenRadioButton);
        base.Controls.Add(scaleGroupBox);
        base.Controls.Add(descriptionLabel);
        base.Controls.Add(okButton);
        base.Controls.Add(cancelButton);
        base.Controls.Add(titleLabel);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.Margin = new Padding(4, 3, 4, 3);
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = Resources.UiStrings.Vo();
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        Text = Resources.UiStrings.Ek();
        base.Load += ZoomDialog_Load;
        scaleGroupBox.ResumeLayout(false);
        scaleGroupBox.PerformLayout();
        targetNumericUpDown.EndInit();
        valueNumericUpDown.EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
