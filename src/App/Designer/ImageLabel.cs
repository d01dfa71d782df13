/*
 * Provides a label that can size its width to its text plus its image, and can switch its
 * background to a light system color while the pointer is over it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport.Utils;

namespace App.Designer
{
    /// <summary>
    /// Status bar label with an optional image by name, optional width following the text, and an
    /// optional hover highlight.
    /// </summary>
    class ImageLabel : Label
    {
        private bool autoWidth;
        private Color normalBackColor;

        public bool AutoWidth
        {
            get => autoWidth;
            set { autoWidth = value; FitWidth(); }
        }

        public bool HighlightOnHover { get; set; }

        public string ImageName
        {
            set => Image = Res.GetImage(value);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitWidth();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (!HighlightOnHover) return;
            // The current color is saved on each enter, so leaving restores whatever was set
            // before the highlight.
            normalBackColor = BackColor;
            BackColor = SystemColors.ControlLight;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (HighlightOnHover) BackColor = normalBackColor;
        }

        private void FitWidth()
        {
            // Runs on text change and when AutoWidth is set: a PreferredWidth of 60 with a
            // 16-pixel image gives a Width of 76, and without an image it gives 60.
            if (autoWidth) Width = PreferredWidth + (Image != null ? Image.Width : 0);
        }
    }
}
