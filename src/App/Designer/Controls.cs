using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FastReport;
using FastReport.Format;
using FastReport.Utils;

namespace App.Designer
{
    /// <summary>
    /// Text box with a button on its right; the button shows only while ButtonClick has a handler.
    /// The look settings are kept and change nothing but the text and button colours and the button text.
    /// </summary>
    internal class StyledTextBox : UserControl
    {
        public enum ButtonStyle { Default, A, Flat, Standard, NotSet, None }

        public enum HorizontalAlign { Left, Right, Center, Line, A, B }

        public class ButtonClickEventArgs : EventArgs
        {
        }

        private readonly TextBox textBox = new TextBox();

        private readonly Button button = new Button();

        private EventHandler<ButtonClickEventArgs> buttonClick;

        public StyledTextBox()
        {
            textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            textBox.TextChanged += (s, e) => OnTextChanged(e);
            button.Dock = System.Windows.Forms.DockStyle.Right;
            button.Width = 24;
            button.Text = "...";
            button.Visible = false;
            button.Click += (s, e) => buttonClick?.Invoke(this, new ButtonClickEventArgs());
            Controls.Add(textBox);
            Controls.Add(button);
            Height = textBox.PreferredHeight;
        }

        public event EventHandler<ButtonClickEventArgs> ButtonClick
        {
            add { buttonClick += value; button.Visible = true; }
            remove { buttonClick -= value; button.Visible = buttonClick != null; }
        }

        public override string Text
        {
            get => textBox.Text;
            set => textBox.Text = value;
        }

        public int BaseIndent { get; set; }
        public Color BorderFocusColor { get; set; }
        public int BorderRadius { get; set; }
        public int BorderSize { get; set; }
        public Font ButtonFont { get => button.Font; set => button.Font = value; }
        public Color ButtonForeColor { get; set; }
        public string ButtonGlyph { get; set; }
        public Color ButtonHoverColor { get; set; }
        public ButtonStyle ButtonMode { get; set; }
        public HorizontalAlign ButtonPosition { get; set; }
        public string ButtonText { get => button.Text; set => SetButtonText(value); }
        public int ButtonWidth { get; set; }
        public HorizontalAlign DisplayStyle { get; set; }
        public string DockStyle { get; set; }
        public Color FillColor { get => textBox.BackColor; set => SetFillColor(value); }
        public Color HighlightColor { get; set; }
        public string IconName { get; set; }
        public Color NormalColor { get; set; }
        public string PlaceholderText { get; set; }
        public string PrefixText { get; set; }
        public string SuffixText { get; set; }
        public HorizontalAlign TextAlignment { get; set; }
        public Font TextFont { get; set; }
        public int TextIndent { get; set; }
        public string ToolTipText { get; set; }
        public string ValidationPattern { get; set; }
        public ButtonStyle VisualStyle { get; set; }

        public void SetBackgroundColor(Color value) => SetFillColor(value);

        public void SetFillColor(Color value) => textBox.BackColor = value;

        public void SetButtonFont(Font value) => ButtonFont = value;

        public void SetButtonText(string value)
        {
            if (value != null)
                button.Text = value;
        }

        public void SetBorderSize(int value) => BorderSize = value;

        public void SetButtonStyle(ButtonStyle value) => VisualStyle = value;

        public void SetCornerRadius(int value) => BorderRadius = value;

        public void SetDropDownWidth(int value) => ButtonWidth = value;

        public void SetFocusColor(Color value) => BorderFocusColor = value;

        public void SetHintFont(Font value) => TextFont = value;

        public void SetHintText(string value) => PlaceholderText = value;

        public void SetLeadingText(string value) => PrefixText = value;

        public void SetPrefixText(string value) => PrefixText = value;

        public void SetTrailingText(string value) => SuffixText = value;

        public void SetTextAlign(HorizontalAlign value) => TextAlignment = value;

        public void SetToolTipText(string value) => ToolTipText = value;

    }

    /// <summary>
    /// Group box that also takes a border colour.
    /// </summary>
    internal class LegendGroupBox : GroupBox
    {
        public Color BorderColor { get; set; }
    }

    /// <summary>
    /// Number box for a length: Value is in report pixels, the box shows it in the designer's
    /// current unit (or in pixels when UsePixels is set), rounded to two decimals.
    /// </summary>
    internal class UnitNumericBox : UserControl
    {
        private readonly NumericUpDown box = new NumericUpDown();

        public UnitNumericBox()
        {
            box.Dock = DockStyle.Fill;
            box.DecimalPlaces = 2;
            box.Minimum = -1000000;
            box.Maximum = 1000000;
            Controls.Add(box);
            Height = box.PreferredHeight;
        }

        private float value;

        public bool UsePixels { get; set; }

        /// <summary>
        /// The value last set while the box still shows it, so an unedited box gives it back unrounded.
        /// </summary>
        public float Value
        {
            get => MatchesValue(value) ? value : UsePixels ? (float)box.Value : DesignerSettings.UnitToPixels((float)box.Value);
            set
            {
                this.value = value;
                box.Value = ToBox(value);
            }
        }

        /// <summary>
        /// True when the value shows as the number now in the box, so an unedited box never
        /// counts as a change because of rounding.
        /// </summary>
        public bool MatchesValue(float value) => ToBox(value) == box.Value;

        private decimal ToBox(float pixels)
        {
            decimal shown = Math.Round((decimal)(UsePixels ? pixels : DesignerSettings.PixelsToUnit(pixels)), 2);
            return Math.Max(box.Minimum, Math.Min(box.Maximum, shown));
        }
    }

    /// <summary>
    /// Button whose image is loaded from the resource store by name.
    /// </summary>
    internal class ActionButton : Button
    {
        private ToolTip toolTip;

        public void SetResourceName(string value)
        {
            Image = (Image)Res.GetImage(value);
        }

        public void SetToolTipText(string value)
        {
            if (toolTip == null)
                toolTip = new ToolTip();
            toolTip.SetToolTip(this, value);
        }
    }

    /// <summary>
    /// Button that shows a colour swatch and picks the colour with the standard colour dialog.
    /// </summary>
    internal class ColorPicker : Button
    {
        private Color color;

        public Color SelectedColor
        {
            get => color;
            set { color = value; Invalidate(); }
        }

        public Color GetColor() => SelectedColor;

        public void SetColor(Color value) => SelectedColor = value;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = color;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SelectedColor = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, 6, 6, Width - 12, Height - 12);
            e.Graphics.DrawRectangle(Pens.Gray, 6, 6, Width - 13, Height - 13);
        }
    }

    /// <summary>
    /// List of the line styles, each drawn as a sample line.
    /// </summary>
    internal class LineStylePicker : ListBox
    {
        public LineStylePicker()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            foreach (object style in Enum.GetValues(typeof(LineStyle)))
                Items.Add(style);
        }

        public LineStyle SelectedStyle
        {
            get => SelectedItem is LineStyle style ? style : LineStyle.Solid;
            set => SelectedItem = value;
        }

        public Color LineColor { get; set; } = Color.Black;

        public float LineWidth { get; set; } = 1;

        public bool ShowBorder
        {
            get => BorderStyle != BorderStyle.None;
            set => BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
                return;
            using (Pen pen = new Pen(LineColor, LineWidth))
            {
                // Styles named like a framework dash style are drawn with it; the others solid.
                if (Enum.TryParse(Items[e.Index].ToString(), out DashStyle dash))
                    pen.DashStyle = dash;
                int y = e.Bounds.Top + e.Bounds.Height / 2;
                e.Graphics.DrawLine(pen, e.Bounds.Left + 4, y, e.Bounds.Right - 4, y);
            }
        }
    }

    /// <summary>
    /// One-column grid of dash lengths; empty or unreadable rows are skipped.
    /// </summary>
    internal class DashPatternGrid : DataGridView
    {
        public DashPatternGrid()
        {
            Columns.Add("value", "");
        }

        public void SetPattern(FloatCollection pattern)
        {
            Rows.Clear();
            for (int i = 0; i < pattern.Count; i++)
                Rows.Add(pattern[i]);
        }

        public void GetPattern(FloatCollection pattern)
        {
            pattern.Clear();
            foreach (float value in GetValues())
                pattern.Add(value);
        }

        public void CopyPatternTo(FloatCollection pattern) => GetPattern(pattern);

        public bool PatternEquals(FloatCollection pattern)
        {
            List<float> values = GetValues();
            if (values.Count != pattern.Count)
                return false;
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] != pattern[i])
                    return false;
            }
            return true;
        }

        private List<float> GetValues()
        {
            List<float> values = new List<float>();
            foreach (DataGridViewRow row in Rows)
            {
                if (!row.IsNewRow && row.Cells[0].Value != null && float.TryParse(row.Cells[0].Value.ToString(), out float value))
                    values.Add(value);
            }
            return values;
        }
    }

    /// <summary>
    /// List of font names, each drawn in its own font. A name that is set but not listed is added,
    /// so the font of a loaded object is always selectable.
    /// </summary>
    internal class FontListBox : ListBox
    {
        public new object SelectedItem
        {
            get => base.SelectedItem;
            set
            {
                if (value != null && !Items.Contains(value))
                    Items.Add(value);
                base.SelectedItem = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
                return;
            string name = Items[e.Index].ToString();
            using (Font font = new Font(name, 12f))
                TextRenderer.DrawText(e.Graphics, name, font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// Number box for a rotation angle in degrees, stepping by 90.
    /// </summary>
    internal class AngleSelector : NumericUpDown
    {
        public AngleSelector()
        {
            Maximum = 360;
            Increment = 90;
        }

        public int Angle
        {
            get => (int)Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        public event EventHandler AngleChanged
        {
            add => ValueChanged += value;
            remove => ValueChanged -= value;
        }
    }

    /// <summary>
    /// Edits one display format: its kind in a list and its settings in a property grid.
    /// </summary>
    internal class FormatEditorControl : UserControl
    {
        private static readonly Type[] kinds = { typeof(GeneralFormat), typeof(NumberFormat), typeof(CurrencyFormat), typeof(DateFormat) };

        private readonly ComboBox kindBox = new ComboBox();

        private readonly PropertyGrid grid = new PropertyGrid();

        private FormatBase format;

        public FormatEditorControl(FormatBase format)
        {
            this.format = format;
            kindBox.Dock = DockStyle.Top;
            kindBox.DropDownStyle = ComboBoxStyle.DropDownList;
            kindBox.DisplayMember = nameof(Type.Name);
            kindBox.Items.AddRange(kinds);
            if (!kindBox.Items.Contains(format.GetType()))
                kindBox.Items.Add(format.GetType());
            kindBox.SelectedItem = format.GetType();
            kindBox.SelectedIndexChanged += OnKindChanged;
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.SelectedObject = format;
            Controls.Add(grid);
            Controls.Add(kindBox);
        }

        public FormatBase GetFormat() => format;

        private void OnKindChanged(object sender, EventArgs e)
        {
            Type kind = (Type)kindBox.SelectedItem;
            if (kind == format.GetType())
                return;
            format = (FormatBase)Activator.CreateInstance(kind);
            grid.SelectedObject = format;
        }
    }
}
