/*
 * A WinForms panel that edits the font and paragraph settings of one report text object.
 * LoadComponent copies the object's values into the controls, HasChanges compares the controls
 * with the object, and ApplyToComponent writes the controls back. All three share the component
 * field, so LoadComponent must run first; if that field is not a TextObject, the other two do
 * nothing. While Locked is true, font family, style and height are left out of both the comparison
 * and the write-back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Designer;
using FastReport;

namespace App.Export
{
    internal class FontSettingsControl : UserControl
    {
        private bool locked = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only by LoadComponent. HasChanges and ApplyToComponent read it with an as-cast, so
        /// null or a non-text component makes them return false or do nothing.
        /// </summary>
        private ReportComponentBase component;

        private LegendGroupBox grpSize;

        private Label lblHeight;

        private NumericUpDown nudHeight;

        private NumericUpDown nudStretchRatio;

        private Label lblStretchRatio;

        private Label lblPercent;

        private ComboBox cmbAutoShrink;

        private Label lblAutoShrink;

        private NumericUpDown nudMinSize;

        private Label lblMinSize;

        private CheckBox chkWordWrap;

        private Label lblTrimming;

        private ComboBox cmbTrimming;

        private CheckBox chkUnderlineSpaces;

        private CheckBox chkRightToLeft;

        private LegendGroupBox grpStyle;

        private CheckBox chkBold;

        private CheckBox chkUnderline;

        private CheckBox chkItalic;

        private FontListBox lbFonts;

        private Label lbInfo;

        /// <summary>
        /// The setter writes to child controls, so it is only usable after InitializeComponent has
        /// run in the constructor. It disables the font list, the style group and the height
        /// controls, and shows lbInfo.
        /// </summary>
        public bool Locked
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
                lbFonts.@Enabled = !locked;
                grpStyle.@Enabled = !locked;
                lblHeight.@Enabled = !locked;
                nudHeight.@Enabled = !locked;
                lbInfo.@Visible = locked;
            }
        }
        
        public FontSettingsControl()
        {
            InitializeComponent();
            BackColor = SnapHelper.PanelBackColor;
            // Binding each combo to every value of its enum makes SelectedItem a boxed enum value.
            // That lets LoadComponent assign the enum directly, and lets HasChanges and
            // ApplyToComponent cast it back.
            cmbAutoShrink.@DataSource = Enum.GetValues(typeof(AutoShrinkMode));
            cmbTrimming.@DataSource = Enum.GetValues(typeof(StringTrimming));
        }

        public void LoadComponent(ReportComponentBase s)
        {
            component = s;
            if (component is TextObject t)
            {
                lbFonts.@SelectedItem = t.Font.Name;
                chkBold.@Checked = t.Font.Bold;
                chkItalic.@Checked = t.Font.Italic;
                chkUnderline.@Checked = t.Font.Underline;
                // NumericUpDown throws ArgumentOutOfRangeException when Value is outside its
                // range, so the size is clamped into 0 to 10000 first. A stored size of 20000 is
                // shown as 10000.
                nudHeight.@Value = Math.Min(Math.Max(nudHeight.@Minimum, (decimal)t.Font.Size), nudHeight.@Maximum);
                // The spinner has no Minimum or Maximum set in the designer, so it keeps the
                // NumericUpDown range of 0 to 100. The Maximum is raised to fit a larger stored
                // ratio, so 1.2 (120 %) is shown as 120.
                nudStretchRatio.@Maximum = Math.Max(nudStretchRatio.@Maximum, (decimal)t.FontWidthRatio * 100);
                nudStretchRatio.@Value = Math.Min(Math.Max(nudStretchRatio.@Minimum, (decimal)t.FontWidthRatio * 100), nudStretchRatio.@Maximum);
                chkUnderlineSpaces.@Checked = t.Underlines;
                chkRightToLeft.@Checked = t.RightToLeft;
                chkWordWrap.@Checked = t.WordWrap;
                cmbTrimming.@SelectedItem = t.Trimming;
                cmbAutoShrink.@SelectedItem = t.AutoShrink;
                nudMinSize.@Value = Math.Min(Math.Max(nudMinSize.@Minimum, (decimal)t.AutoShrinkMinSize), nudMinSize.@Maximum);
            }
        }

        /// <summary>
        /// Returns true at the first value that differs, comparing in the units the controls show.
        /// A value that was clamped on load also counts as changed: an AutoShrinkMinSize of 20000
        /// is shown as 10000, so this returns true.
        /// </summary>
        public bool HasChanges()
        {
            TextObject s = component as TextObject;
            if (s != null)
            {
                if (!Locked)
                {
                    // With nothing selected, the cast yields null, which never equals a font name,
                    // so that case reports a change.
                    if ((string)lbFonts.@SelectedItem != s.Font.Name)
                    {
                        return true;
                    }

                    if (chkBold.@Checked != s.Font.Bold)
                    {
                        return true;
                    }

                    if (chkItalic.@Checked != s.Font.Italic)
                    {
                        return true;
                    }

                    if (chkUnderline.@Checked != s.Font.Underline)
                    {
                        return true;
                    }

                    if (nudHeight.@Value != (decimal)s.Font.Size)
                    {
                        return true;
                    }
                }

                // The ratio is compared as a percentage, matching what LoadComponent showed: a
                // ratio of 0.85 is compared as 85 against the spinner.
                if (nudStretchRatio.@Value != (decimal)s.FontWidthRatio * 100)
                {
                    return true;
                }

                if (chkUnderlineSpaces.@Checked != s.Underlines)
                {
                    return true;
                }

                if (chkRightToLeft.@Checked != s.RightToLeft)
                {
                    return true;
                }

                if (chkWordWrap.@Checked != s.WordWrap)
                {
                    return true;
                }

                if ((StringTrimming)cmbTrimming.@SelectedItem != s.Trimming)
                {
                    return true;
                }

                if ((AutoShrinkMode)cmbAutoShrink.@SelectedItem != s.AutoShrink)
                {
                    return true;
                }

                if (nudMinSize.@Value != (decimal)s.AutoShrinkMinSize)
                {
                    return true;
                }
            }

            return false;
        }

        public void ApplyToComponent()
        {
            TextObject s = component as TextObject;
            if (s != null)
            {
                if (!Locked)
                {
                    string v = "Tahoma";
                    v = (string)lbFonts.@SelectedItem;
                    // The Font constructor rejects a size of zero or less, so a height of 0 keeps
                    // the object's current size instead.
                    float w = nudHeight.@Value > 0 ? (float)nudHeight.@Value : s.Font.Size;
                    // The style is built by OR-ing flags, so Bold and Underline ticked gives
                    // FontStyle.Bold | FontStyle.Underline.
                    FontStyle aa = FontStyle.@Regular;
                    if (chkBold.@Checked)
                    {
                        aa = aa | FontStyle.@Bold;
                    }

                    if (chkItalic.@Checked)
                    {
                        aa = aa | FontStyle.@Italic;
                    }

                    if (chkUnderline.@Checked)
                    {
                        aa = aa | FontStyle.@Underline;
                    }

                    Font ab = new Font(v, w, aa);
                    s.Font = ab;
                }

                // This reverses the percentage used on load: 120 in the spinner stores 1.2.
                s.FontWidthRatio = (float)nudStretchRatio.@Value / 100f;
                if (chkUnderlineSpaces.@Checked != s.Underlines)
                {
                    s.Underlines = chkUnderlineSpaces.@Checked;
                }

                s.RightToLeft = chkRightToLeft.@Checked;
                s.WordWrap = chkWordWrap.@Checked;
                s.Trimming = (StringTrimming)cmbTrimming.@SelectedItem;
                s.AutoShrink = (AutoShrinkMode)cmbAutoShrink.@SelectedItem;
                s.AutoShrinkMinSize = (float)nudMinSize.@Value;
            }
        }

        /// <summary>
        /// Wired to SelectedValueChanged. The minimum-size label and spinner are enabled only when
        /// a shrink mode other than None is chosen. The handler also fires when LoadComponent sets
        /// SelectedItem, so the enabled state follows the loaded object.
        /// </summary>
        private void OnAutoShrinkChanged(object s, EventArgs t)
        {
            lblMinSize.@Enabled = (AutoShrinkMode)cmbAutoShrink.@SelectedItem != AutoShrinkMode.@None;
            nudMinSize.@Enabled = (AutoShrinkMode)cmbAutoShrink.@SelectedItem != AutoShrinkMode.@None;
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
        /// Builds and lays out the child controls. nudHeight and nudMinSize get a maximum of 10000,
        /// while nudStretchRatio keeps the default range of 0 to 100. lbFonts is filled with a
        /// fixed list of names, so LoadComponent can only select a font whose name matches one of
        /// those entries.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSize = new global::App.Designer.LegendGroupBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.nudStretchRatio = new System.Windows.Forms.NumericUpDown();
            this.lblStretchRatio = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.cmbAutoShrink = new System.Windows.Forms.ComboBox();
            this.lblAutoShrink = new System.Windows.Forms.Label();
            this.nudMinSize = new System.Windows.Forms.NumericUpDown();
            this.lblMinSize = new System.Windows.Forms.Label();
            this.chkWordWrap = new System.Windows.Forms.CheckBox();
            this.lblTrimming = new System.Windows.Forms.Label();
            this.cmbTrimming = new System.Windows.Forms.ComboBox();
            this.chkUnderlineSpaces = new System.Windows.Forms.CheckBox();
            this.chkRightToLeft = new System.Windows.Forms.CheckBox();
            this.grpStyle = new global::App.Designer.LegendGroupBox();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.chkUnderline = new System.Windows.Forms.CheckBox();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.lbFonts = new global::App.Designer.FontListBox();
            this.lbInfo = new System.Windows.Forms.Label();
            grpSize.@SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudHeight).@BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudStretchRatio).@BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMinSize).@BeginInit();
            grpStyle.@SuspendLayout();
            @SuspendLayout();
            //
            // grpSize
            //
            this.grpSize.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.grpSize.BorderColor = System.Drawing.Color.@Black;
            grpSize.@Controls.@Add(this.lblHeight);
            grpSize.@Controls.@Add(this.nudHeight);
            grpSize.@Controls.@Add(this.nudStretchRatio);
            grpSize.@Controls.@Add(this.lblStretchRatio);
            grpSize.@Controls.@Add(this.lblPercent);
            this.grpSize.@Location = new System.Drawing.Point(488, 6);
            this.grpSize.@Name = "grpSize";
            this.grpSize.@Size = new System.Drawing.Size(179, 91);
            this.grpSize.@TabIndex = 2;
            this.grpSize.@TabStop = false;
            this.grpSize.@Text = "Размер";
            //
            // lblHeight
            //
            this.lblHeight.@AutoSize = true;
            this.lblHeight.@Location = new System.Drawing.Point(6, 20);
            this.lblHeight.@Name = "lblHeight";
            this.lblHeight.@Size = new System.Drawing.Size(46, 15);
            this.lblHeight.@TabIndex = 0;
            this.lblHeight.@Text = "Высота";
            //
            // nudHeight
            //
            this.nudHeight.@DecimalPlaces = 2;
            this.nudHeight.@Location = new System.Drawing.Point(89, 15);
            this.nudHeight.@Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nudHeight.@Name = "nudHeight";
            this.nudHeight.@Size = new System.Drawing.Size(60, 23);
            this.nudHeight.@TabIndex = 1;
            //
            // nudStretchRatio
            //
            this.nudStretchRatio.@DecimalPlaces = 2;
            this.nudStretchRatio.@Location = new System.Drawing.Point(89, 44);
            this.nudStretchRatio.@Name = "nudStretchRatio";
            this.nudStretchRatio.@Size = new System.Drawing.Size(60, 23);
            this.nudStretchRatio.@TabIndex = 3;
            //
            // lblStretchRatio
            //
            this.lblStretchRatio.@AutoSize = true;
            this.lblStretchRatio.@Location = new System.Drawing.Point(6, 48);
            this.lblStretchRatio.@Name = "lblStretchRatio";
            this.lblStretchRatio.@Size = new System.Drawing.Size(72, 15);
            this.lblStretchRatio.@TabIndex = 2;
            this.lblStretchRatio.@Text = "Сжатие %";
            //
            // lblPercent
            //
            this.lblPercent.@AutoSize = true;
            this.lblPercent.@Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.@Regular, System.Drawing.GraphicsUnit.@Point, ((byte)(0)));
            this.lblPercent.@Location = new System.Drawing.Point(153, 48);
            this.lblPercent.@Name = "lblPercent";
            this.lblPercent.@Size = new System.Drawing.Size(22, 18);
            this.lblPercent.@TabIndex = 4;
            this.lblPercent.@Text = "%";
            //
            // cmbAutoShrink
            //
            this.cmbAutoShrink.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.cmbAutoShrink.@DropDownStyle = System.Windows.Forms.ComboBoxStyle.@DropDownList;
            this.cmbAutoShrink.@FormattingEnabled = true;
            this.cmbAutoShrink.@Location = new System.Drawing.Point(411, 214);
            this.cmbAutoShrink.@Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmbAutoShrink.@Name = "cmbAutoShrink";
            this.cmbAutoShrink.@Size = new System.Drawing.Size(85, 23);
            this.cmbAutoShrink.@TabIndex = 9;
            this.cmbAutoShrink.@SelectedValueChanged += new System.EventHandler(this.OnAutoShrinkChanged);
            //
            // lblAutoShrink
            //
            this.lblAutoShrink.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.lblAutoShrink.@AutoSize = true;
            this.lblAutoShrink.@Location = new System.Drawing.Point(359, 218);
            this.lblAutoShrink.@Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAutoShrink.@Name = "lblAutoShrink";
            this.lblAutoShrink.@Size = new System.Drawing.Size(40, 15);
            this.lblAutoShrink.@TabIndex = 8;
            this.lblAutoShrink.@Text = "Ужать";
            //
            // nudMinSize
            //
            this.nudMinSize.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.nudMinSize.@Location = new System.Drawing.Point(604, 214);
            this.nudMinSize.@Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nudMinSize.@Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nudMinSize.@Name = "nudMinSize";
            this.nudMinSize.@Size = new System.Drawing.Size(63, 23);
            this.nudMinSize.@TabIndex = 11;
            //
            // lblMinSize
            //
            this.lblMinSize.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.lblMinSize.@AutoSize = true;
            this.lblMinSize.@Location = new System.Drawing.Point(504, 218);
            this.lblMinSize.@Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMinSize.@Name = "lblMinSize";
            this.lblMinSize.@Size = new System.Drawing.Size(87, 15);
            this.lblMinSize.@TabIndex = 10;
            this.lblMinSize.@Text = "до мин. размера";
            //
            // chkWordWrap
            //
            this.chkWordWrap.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.chkWordWrap.@AutoSize = true;
            this.chkWordWrap.@Location = new System.Drawing.Point(359, 155);
            this.chkWordWrap.@Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkWordWrap.@Name = "chkWordWrap";
            this.chkWordWrap.@Size = new System.Drawing.Size(86, 19);
            this.chkWordWrap.@TabIndex = 5;
            this.chkWordWrap.@Text = "Перенос по словам";
            this.chkWordWrap.@UseVisualStyleBackColor = true;
            //
            // lblTrimming
            //
            this.lblTrimming.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.lblTrimming.@AutoSize = true;
            this.lblTrimming.@Location = new System.Drawing.Point(359, 185);
            this.lblTrimming.@Name = "lblTrimming";
            this.lblTrimming.@Size = new System.Drawing.Size(59, 15);
            this.lblTrimming.@TabIndex = 6;
            this.lblTrimming.@Text = "Обрезка";
            //
            // cmbTrimming
            //
            this.cmbTrimming.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.cmbTrimming.@DropDownStyle = System.Windows.Forms.ComboBoxStyle.@DropDownList;
            this.cmbTrimming.@FormattingEnabled = true;
            this.cmbTrimming.@Location = new System.Drawing.Point(437, 182);
            this.cmbTrimming.@Name = "cmbTrimming";
            this.cmbTrimming.@Size = new System.Drawing.Size(230, 23);
            this.cmbTrimming.@TabIndex = 7;
            //
            // chkUnderlineSpaces
            //
            this.chkUnderlineSpaces.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.chkUnderlineSpaces.@AutoSize = true;
            this.chkUnderlineSpaces.@Location = new System.Drawing.Point(359, 130);
            this.chkUnderlineSpaces.@Name = "chkUnderlineSpaces";
            this.chkUnderlineSpaces.@Size = new System.Drawing.Size(82, 19);
            this.chkUnderlineSpaces.@TabIndex = 4;
            this.chkUnderlineSpaces.@Text = "Подчеркнуть";
            this.chkUnderlineSpaces.@UseVisualStyleBackColor = true;
            //
            // chkRightToLeft
            //
            this.chkRightToLeft.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.chkRightToLeft.@AutoSize = true;
            this.chkRightToLeft.@Location = new System.Drawing.Point(359, 105);
            this.chkRightToLeft.@Name = "chkRightToLeft";
            this.chkRightToLeft.@Size = new System.Drawing.Size(88, 19);
            this.chkRightToLeft.@TabIndex = 3;
            this.chkRightToLeft.@Text = "Справа на лево";
            this.chkRightToLeft.@UseVisualStyleBackColor = true;
            //
            // grpStyle
            //
            this.grpStyle.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.grpStyle.BorderColor = System.Drawing.Color.@Black;
            grpStyle.@Controls.@Add(this.chkBold);
            grpStyle.@Controls.@Add(this.chkUnderline);
            grpStyle.@Controls.@Add(this.chkItalic);
            this.grpStyle.@Location = new System.Drawing.Point(359, 6);
            this.grpStyle.@Name = "grpStyle";
            this.grpStyle.@Size = new System.Drawing.Size(117, 91);
            this.grpStyle.@TabIndex = 1;
            this.grpStyle.@TabStop = false;
            this.grpStyle.@Text = "Стиль";
            //
            // chkBold
            //
            this.chkBold.@AutoSize = true;
            this.chkBold.@Location = new System.Drawing.Point(7, 21);
            this.chkBold.@Name = "chkBold";
            this.chkBold.@Size = new System.Drawing.Size(50, 19);
            this.chkBold.@TabIndex = 0;
            this.chkBold.@Text = "Жирный";
            this.chkBold.@UseVisualStyleBackColor = true;
            //
            // chkUnderline
            //
            this.chkUnderline.@AutoSize = true;
            this.chkUnderline.@Location = new System.Drawing.Point(7, 68);
            this.chkUnderline.@Name = "chkUnderline";
            this.chkUnderline.@Size = new System.Drawing.Size(77, 19);
            this.chkUnderline.@TabIndex = 2;
            this.chkUnderline.@Text = "Подчеркнутый";
            this.chkUnderline.@UseVisualStyleBackColor = true;
            //
            // chkItalic
            //
            this.chkItalic.@AutoSize = true;
            this.chkItalic.@Location = new System.Drawing.Point(7, 44);
            this.chkItalic.@Name = "chkItalic";
            this.chkItalic.@Size = new System.Drawing.Size(51, 19);
            this.chkItalic.@TabIndex = 1;
            this.chkItalic.@Text = "Курсив";
            this.chkItalic.@UseVisualStyleBackColor = true;
            //
            // lbFonts
            //
            this.lbFonts.@Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Bottom)
                        | System.Windows.Forms.AnchorStyles.@Left)
                        | System.Windows.Forms.AnchorStyles.@Right)));
            this.lbFonts.@DrawMode = System.Windows.Forms.DrawMode.@OwnerDrawFixed;
            this.lbFonts.@FormattingEnabled = true;
            this.lbFonts.@IntegralHeight = false;
            this.lbFonts.@ItemHeight = 24;
            this.lbFonts.@Items.@AddRange(new object[] {
            "Arial",
            "Arial Black",
            "Calibri",
            "Cambria",
            "Courier New",
            "Georgia",
            "Impact",
            "Segoe UI",
            "Tahoma",
            "Times New Roman",
            "Trebuchet MS",
            "Verdana",
            "Verdana Bold",
            "Wingdings",
            "Нет записей"});
            this.lbFonts.@Location = new System.Drawing.Point(10, 6);
            this.lbFonts.@Name = "lbFonts";
            this.lbFonts.@Size = new System.Drawing.Size(342, 364);
            this.lbFonts.@TabIndex = 0;
            //
            // lbInfo
            //
            this.lbInfo.@Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.@Top | System.Windows.Forms.AnchorStyles.@Right)));
            this.lbInfo.@AutoSize = true;
            this.lbInfo.@ForeColor = System.Drawing.Color.@DarkRed;
            this.lbInfo.@Location = new System.Drawing.Point(359, 256);
            this.lbInfo.@Name = "lbInfo";
            this.lbInfo.@Size = new System.Drawing.Size(206, 15);
            this.lbInfo.@TabIndex = 12;
            this.lbInfo.@Text = "Выделено несколько текстовых объектов";
            //
            // FontSettingsControl
            //
            this.@AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.@AutoScaleMode = System.Windows.Forms.AutoScaleMode.@Font;
            @Controls.@Add(this.lbInfo);
            @Controls.@Add(this.grpSize);
            @Controls.@Add(this.cmbAutoShrink);
            @Controls.@Add(this.lblAutoShrink);
            @Controls.@Add(this.nudMinSize);
            @Controls.@Add(this.lblMinSize);
            @Controls.@Add(this.chkWordWrap);
            @Controls.@Add(this.lblTrimming);
            @Controls.@Add(this.cmbTrimming);
            @Controls.@Add(this.chkUnderlineSpaces);
            @Controls.@Add(this.chkRightToLeft);
            @Controls.@Add(this.grpStyle);
            @Controls.@Add(this.lbFonts);
            this.@Name = "TextObjTypefaceAndParaCtrl";
            this.@Size = new System.Drawing.Size(676, 377);
            grpSize.@ResumeLayout(false);
            grpSize.@PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudHeight).@EndInit();
            ((System.ComponentModel.ISupportInitialize)nudStretchRatio).@EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMinSize).@EndInit();
            grpStyle.@ResumeLayout(false);
            grpStyle.@PerformLayout();
            @ResumeLayout(false);
            @PerformLayout();
        }
    }
}
