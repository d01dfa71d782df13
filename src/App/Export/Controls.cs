using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Designer;

namespace App.Export
{
    /// <summary>
    /// Number box with float accessors; values outside Minimum..Maximum are clamped.
    /// </summary>
    internal class BorderWidthBox : NumericUpDown
    {
        public float FloatValue
        {
            get => (float)Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, (decimal)value));
        }

        public float BorderThickness { get; set; }

        public float GetValue() => FloatValue;

        public void SetValue(float value) => FloatValue = value;

        public float GetWidthValue() => FloatValue;

        public void SetWidthValue(float value) => FloatValue = value;
    }

    /// <summary>
    /// Drop-down list whose drop-down is a check list; the box shows the checked items.
    /// </summary>
    internal class CheckedComboBox : ComboBox
    {
        private readonly CheckedListBox list = new CheckedListBox();

        private readonly ToolStripControlHost host;

        private readonly ToolStripDropDown popup = new ToolStripDropDown();

        private EventHandler itemChanged;

        public CheckedComboBox()
        {
            list.CheckOnClick = true;
            list.BorderStyle = BorderStyle.None;
            // ItemCheck comes before the new state is stored, so the change is reported afterwards.
            list.ItemCheck += (s, e) =>
            {
                if (IsHandleCreated)
                    BeginInvoke((MethodInvoker)OnItemChanged);
                else
                    OnItemChanged();
            };
            host = new ToolStripControlHost(list) { AutoSize = false, Padding = Padding.Empty };
            popup.Padding = Padding.Empty;
            popup.Items.Add(host);
            // One item stands for the whole list; its text is drawn from the checked items.
            Items.Add(string.Empty);
            SelectedIndex = 0;
        }

        public CheckedListBox GetList() => list;

        public IEnumerable GetCheckedItems() => list.CheckedItems;

        public void AddItemChangedHandler(EventHandler handler) => itemChanged += handler;

        private void OnItemChanged()
        {
            Invalidate();
            itemChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke((MethodInvoker)(() =>
            {
                DroppedDown = false;
                host.Size = new Size(Width, list.Items.Count * (list.Font.Height + 6) + 4);
                popup.Show(this, 0, Height);
            }));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            string text = string.Join(", ", list.CheckedItems.Cast<object>());
            TextRenderer.DrawText(e.Graphics, text, Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// Pop-up with a check box per side; each change reports the new anchor at once. Closes when
    /// it loses focus.
    /// </summary>
    internal class AnchorPickerForm : Form
    {
        public delegate void AnchorSelectedHandler(AnchorStyles value);

        public AnchorPickerForm(Point location, Size size, AnchorStyles value, AnchorSelectedHandler onSelect)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Location = location;
            Size = size;
            AddSide(AnchorStyles.Top, new Point(size.Width / 2 - 30, 2));
            AddSide(AnchorStyles.Left, new Point(2, size.Height / 2 - 10));
            AddSide(AnchorStyles.Right, new Point(size.Width - 70, size.Height / 2 - 10));
            AddSide(AnchorStyles.Bottom, new Point(size.Width / 2 - 30, size.Height - 22));
            Deactivate += (s, e) => Close();

            void AddSide(AnchorStyles side, Point position)
            {
                CheckBox box = new CheckBox { Text = side.ToString(), Location = position, AutoSize = true, Checked = (value & side) != 0 };
                box.CheckedChanged += (s, e) =>
                {
                    value ^= side;
                    onSelect(value);
                };
                Controls.Add(box);
            }
        }
    }

    /// <summary>
    /// Pop-up with a button per dock style, laid out like the places they dock to. A click or
    /// Enter reports the choice and closes it; it also closes when it loses focus.
    /// </summary>
    internal class DockPickerForm : Form
    {
        public delegate void DockSelectedHandler(DockStyle value);

        public DockPickerForm(Point location, Size size, DockStyle value, DockSelectedHandler onSelect)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Location = location;
            Size = size;
            Controls.Add(new DockGroup(size, value, onSelect));
            Deactivate += (s, e) => Close();
        }

        private class DockGroup : RadioGroupBase
        {
            private static readonly DockStyle[] styles = { DockStyle.None, DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom };

            /// <summary>
            /// Column and row of each style's button in a 3 x 3 layout.
            /// </summary>
            private static readonly Point[] cells = { new Point(0, 2), new Point(1, 0), new Point(0, 1), new Point(1, 1), new Point(2, 1), new Point(1, 2) };

            private readonly DockSelectedHandler onSelect;

            public DockGroup(Size size, DockStyle value, DockSelectedHandler onSelect)
            {
                this.onSelect = onSelect;
                Size = size;
                int width = size.Width / 3;
                int height = size.Height / 3;
                for (int i = 0; i < styles.Length; i++)
                {
                    Controls.Add(new NonAutoCheckRadioButton
                    {
                        Appearance = Appearance.Button,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Text = styles[i].ToString(),
                        Tag = styles[i],
                        Bounds = new Rectangle(cells[i].X * width, cells[i].Y * height, width, height)
                    });
                }
                HookButtonEvents();
                SetDockStyle(value);
            }

            protected override Control.ControlCollection GetButtons() => Controls;

            protected override RadioButton GetAboveButton(RadioButton thisRb) => GetNeighbour(thisRb, 0, -1);

            protected override RadioButton GetBelowButton(RadioButton thisRb) => GetNeighbour(thisRb, 0, 1);

            protected override RadioButton GetLeftButton(RadioButton thisRb) => GetNeighbour(thisRb, -1, 0);

            protected override RadioButton GetRightButton(RadioButton thisRb) => GetNeighbour(thisRb, 1, 0);

            /// <summary>
            /// Tab goes to the next button, Shift+Tab to the previous one.
            /// </summary>
            protected override RadioButton GetTargetForKey(Keys keyData)
            {
                int step = (keyData & Keys.Shift) != 0 ? styles.Length - 1 : 1;
                return (RadioButton)Controls[(Controls.IndexOf(GetSelectedButton()) + step) % styles.Length];
            }

            protected override void RefreshSelection()
            {
                SetSelectedButton((RadioButton)Controls[Array.IndexOf(styles, (DockStyle)GetGroupTag())]);
            }

            protected override void OnSelectionCommitted()
            {
                onSelect((DockStyle)GetSelectedButton().Tag);
            }

            /// <summary>
            /// The button next to the given one in the layout, or the same button at an edge.
            /// </summary>
            private RadioButton GetNeighbour(RadioButton button, int columns, int rows)
            {
                Point cell = cells[Array.IndexOf(styles, (DockStyle)button.Tag)];
                int index = Array.IndexOf(cells, new Point(cell.X + columns, cell.Y + rows));
                return index < 0 ? button : (RadioButton)Controls[index];
            }
        }
    }
}
