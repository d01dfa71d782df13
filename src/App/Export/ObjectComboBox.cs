/*
 * An owner-drawn, read-only drop-down that shows each FastReport.Base item as its name in bold
 * followed by its type name in regular text. Callers drive it through SetNumber or SetBase. Both
 * write the shared fields showNumber, showUnlisted, number and currentObject. OnDrawItem reads
 * those fields whenever the index has no Base item, such as the closed box with nothing selected.
 * SetNumber makes that area show a caption with a number. SetBase selects the matching item, or,
 * if the object is not in the list, draws its name and type as though it were selected.
 */
using FastReport;
using FastReport.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Export
{
    internal class ObjectComboBox : ComboBox
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Built once in the constructor from the Font current at that time.
        /// </summary>
        private Font boldFont = null;
        private bool showNumber = false;
        private bool showUnlisted = false;
        private int number = 0;
        private FastReport.Base currentObject = null;

        public ObjectComboBox()
        {
            this.InitializeComponent();
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FormattingEnabled = true;
            boldFont = new Font(this.Font, FontStyle.Bold);

        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            string text = string.Empty;
            string text2 = string.Empty;
            FastReport.Base @base = null;
            if (e.Index >= 0)
            {
                // Items that are not Base give null and take the same path as an empty selection.
                @base = base.Items[e.Index] as FastReport.Base;

            }
            if (@base == null)
            {
                // The number caption replaces the name and type layout entirely and returns early.
                if (showNumber)
                {
                    text2 = Resources.UiStrings.MC() + number.ToString();
                    Rectangle bounds = e.Bounds;
                    TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
                    TextRenderer.DrawText(e.Graphics, text2, e.Font, bounds, e.ForeColor, flags);
                    return;
                }
                if (showUnlisted && currentObject != null)
                {
                    text = currentObject.Name;
                    text2 = currentObject.GetType().Name;
                }
                else
                {
                    text = string.Empty;
                }
            }
            else
            {
                // An unnamed object shows its type name in bold, so both halves read the same.
                text = string.IsNullOrEmpty(@base.Name) ? @base.GetType().Name : @base.Name;
                text2 = @base.GetType().Name;
            }

            Size size = TextRenderer.MeasureText(text, boldFont);
            Rectangle rectangle = e.Bounds;

            // The type text starts 4 px after the measured bold name. For example, with bounds at
            // x 0 and width 200 and a name 60 px wide, the type is drawn at x 64 with width 136,
            // while the name is drawn over the full bounds.
            Rectangle bounds2 = new Rectangle(e.Bounds.Left + size.Width + 4, e.Bounds.Top, e.Bounds.Width - size.Width - 4, e.Bounds.Height);

            TextFormatFlags flags2 = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(e.Graphics, text2, e.Font, bounds2, e.ForeColor, flags2);
            TextFormatFlags flags3 = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(e.Graphics, text, boldFont, rectangle, e.ForeColor, flags3);
        }

        public void SetNumber(int s)
        {
            showNumber = true;
            showUnlisted = false;
            number = s;
            currentObject = null;
            // Clearing the selection makes OnDrawItem take the no-item path, where showNumber is
            // now set.
            this.SelectedIndex = -1;
            this.Invalidate();
        }

        public void SetBase(FastReport.Base s)
        {
            showNumber = false;
            showUnlisted = false;
            currentObject = s;
            if (s == null)
            {
                this.SelectedIndex = -1;
                this.Invalidate();
                return;
            }
            for (int i = 0; i < base.Items.Count; i++)
            {
                FastReport.Base @base = base.Items[i] as FastReport.Base;
                // The first item equal to s is selected, and the method returns without the
                // explicit Invalidate used on the other paths.
                if (@base != null && @base == s)
                {
                    this.SelectedIndex = i;
                    return;
                }
            }
            // s is not among the items, so it is flagged to be drawn in the empty edit area.
            showUnlisted = true;
            this.SelectedIndex = -1;
            this.Invalidate();

        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
